// Stand-in for the gauge-drawing library's widget. It reads the plain XML model a form's .resx
// holds (each element's tag names its model type, its attributes set the properties of the same
// name), draws each visible element's value and name as text and the elements with Bounds
// as outlined rectangles, and turns a slider when it is pressed and dragged up or down.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using PerpetuumSoft.Instrumentation.Model;

namespace PerpetuumSoft.Instrumentation.Windows.Forms
{
    public class IndicatorWidget : UserControl
    {
        private const int PixelsPerStep = 10;

        private string instrumentationStream;
        private string sliderName;
        private double value;
        private Slider dragged;
        private int dragStartY;
        private readonly Timer repaintTimer = new Timer();

        public IndicatorWidget()
        {
            DoubleBuffered = true;
            repaintTimer.Interval = 100;
            repaintTimer.Tick += (sender, e) => Invalidate();
            repaintTimer.Enabled = true;
        }

        public Instrument Instrument { get; private set; } = new Instrument();

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double ZoomScale { get; set; } = 1.0;

        public bool HideFocusRectangle { get; set; }

        public event EventHandler ValueChanged;

        public string InstrumentationStream
        {
            get { return instrumentationStream; }
            set
            {
                instrumentationStream = value;
                XmlDocument document = new XmlDocument();
                document.LoadXml(value);
                Instrument = (Instrument)Read(document.DocumentElement);
                SliderName = sliderName;
            }
        }

        /// <summary>
        /// The slider whose value the widget's Value gives.
        /// </summary>
        public string SliderName
        {
            get { return sliderName; }
            set
            {
                if (ValueSlider() != null)
                {
                    ValueSlider().ValueChanged -= OnSliderValueChanged;
                }
                sliderName = value;
                if (ValueSlider() != null)
                {
                    ValueSlider().ValueChanged += OnSliderValueChanged;
                }
            }
        }

        public double Value
        {
            get { return ValueSlider() != null ? ValueSlider().Value : value; }
            set
            {
                if (ValueSlider() != null)
                {
                    ValueSlider().Value = value;
                }
                else if (this.value != value)
                {
                    this.value = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The last element in the model whose Bounds, zoomed, hold the point; else the instrument.
        /// </summary>
        public Element GetElementAt(int x, int y)
        {
            return Last<Element>(Instrument, x, y) ?? Instrument;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragged = Last<Slider>(Instrument, e.X, e.Y);
                dragStartY = e.Y;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Each 10 pixels up adds one step, each 10 down takes one away, wrapping at the ends.
            while (dragged != null && Math.Abs(e.Y - dragStartY) >= PixelsPerStep)
            {
                int direction = e.Y < dragStartY ? 1 : -1;
                dragStartY -= direction * PixelsPerStep;
                double next = dragged.Value + direction;
                if (next > dragged.Maximum)
                {
                    next = dragged.Minimum;
                }
                else if (next < dragged.Minimum)
                {
                    next = dragged.Maximum;
                }
                dragged.Value = next;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragged = null;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(FontFamily.GenericSansSerif, (float)(7 * ZoomScale)))
            {
                float y = 2;
                PaintElements(e.Graphics, font, Instrument, ref y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                repaintTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void PaintElements(Graphics graphics, Font font, Element parent, ref float y)
        {
            foreach (Element element in parent.Elements)
            {
                if (!element.Visible)
                {
                    continue;
                }
                string text = (element.Shown() + " " + element.Name).Trim();
                if (element.Bounds.IsEmpty)
                {
                    graphics.DrawString(text, font, Brushes.White, 2, y);
                    y += font.GetHeight(graphics);
                }
                else
                {
                    RectangleF box = Zoom(element.Bounds);
                    graphics.DrawRectangle(Pens.Yellow, box.X, box.Y, box.Width, box.Height);
                    // A slider's value sits at the foot of its box, clear of what lies over it.
                    using (StringFormat format = new StringFormat { LineAlignment = element is Slider ? StringAlignment.Far : StringAlignment.Near })
                    {
                        graphics.DrawString(text, font, Brushes.Yellow, box, format);
                    }
                }
                PaintElements(graphics, font, element, ref y);
            }
        }

        private RectangleF Zoom(Rectangle bounds)
        {
            return new RectangleF((float)(bounds.X * ZoomScale), (float)(bounds.Y * ZoomScale), (float)(bounds.Width * ZoomScale), (float)(bounds.Height * ZoomScale));
        }

        private T Last<T>(Element parent, int x, int y) where T : Element
        {
            T found = null;
            foreach (Element element in parent.Elements)
            {
                if (element is T match && !element.Bounds.IsEmpty && Zoom(element.Bounds).Contains(x, y))
                {
                    found = match;
                }
                found = Last<T>(element, x, y) ?? found;
            }
            return found;
        }

        private Slider ValueSlider()
        {
            return sliderName == null ? null : Instrument.GetObject(sliderName) as Slider;
        }

        private void OnSliderValueChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private static Element Read(XmlElement node)
        {
            Type type = typeof(Element).Assembly.GetType("PerpetuumSoft.Instrumentation.Model." + node.Name)
                ?? typeof(Element).Assembly.GetType("PerpetuumSoft.Instrumentation.Model.Specialized." + node.Name);
            Element element = (Element)Activator.CreateInstance(type);
            foreach (XmlAttribute attribute in node.Attributes)
            {
                var property = type.GetProperty(attribute.Name);
                property.SetValue(element, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement childElement)
                {
                    element.Elements.Add(Read(childElement));
                }
            }
            return element;
        }
    }
}
