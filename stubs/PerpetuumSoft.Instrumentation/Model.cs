// Stand-in for the gauge-drawing library's instrument model: the elements the gauges look up by
// name, with only the properties they set and read. No drawing of the real dials is rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;
using PerpetuumSoft.Framework.Drawing;

namespace PerpetuumSoft.Instrumentation.Model
{
    public class ElementBase
    {
        public string Name { get; set; }
    }

    public class Element : ElementBase
    {
        public bool Visible { get; set; } = true;

        public SolidFill Fill { get; set; }

        /// <summary>
        /// The area that can be clicked or dragged, in unzoomed pixels; empty for none.
        /// </summary>
        public Rectangle Bounds { get; set; }

        public List<Element> Elements { get; } = new List<Element>();

        /// <summary>
        /// The element of that name among all this one holds, or null.
        /// </summary>
        public Element GetObject(string name)
        {
            foreach (Element element in Elements)
            {
                Element found = element.Name == name ? element : element.GetObject(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Nothing to lay out here: the widget repaints what the model holds on its own timer.
        /// </summary>
        public void Recalculate()
        {
        }

        /// <summary>
        /// The value or text shown beside the name when the widget draws this element.
        /// </summary>
        public virtual string Shown()
        {
            return "";
        }
    }

    public class Instrument : Element
    {
    }

    public class Group : Element
    {
    }

    public class Slider : Element
    {
        private double value;

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ValueChanged;

        public override string Shown()
        {
            return value.ToString("0.##");
        }
    }

    public class Label : Element
    {
        public string Text { get; set; }

        public FontDescriptor Font { get; set; }

        public override string Shown()
        {
            return Text;
        }
    }

    public class Joint : Element
    {
        public double Radius { get; set; }

        public override string Shown()
        {
            return "r " + Radius;
        }
    }

    public class Scale : Element
    {
        public double Maximum { get; set; }

        public override string Shown()
        {
            return "max " + Maximum;
        }
    }

    public class Ticks : Element
    {
        public SmartValue Step { get; set; }

        public int Divisions { get; set; }

        public int SubDivisions { get; set; }

        public override string Shown()
        {
            return "step " + Step + " div " + Divisions + "/" + SubDivisions;
        }
    }

    public class ScaleLabels : Element
    {
        public SmartValue Step { get; set; }

        public override string Shown()
        {
            return "step " + Step;
        }
    }

    public class RingSector : Element
    {
        public double StartAngle { get; set; }

        public double SweepAngle { get; set; }

        public override string Shown()
        {
            return StartAngle.ToString("0.#") + "° +" + SweepAngle.ToString("0.#") + "°";
        }
    }

    /// <summary>
    /// A number the model takes where a value or an expression may stand.
    /// </summary>
    public struct SmartValue
    {
        public double Value;

        public static implicit operator SmartValue(double value)
        {
            return new SmartValue { Value = value };
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}

namespace PerpetuumSoft.Instrumentation.Model.Specialized
{
    public class Digits : Element
    {
        public string Text { get; set; }

        public override string Shown()
        {
            return Text;
        }
    }
}

namespace PerpetuumSoft.Framework.Drawing
{
    public class SolidFill
    {
        public SolidFill(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class FontDescriptor
    {
        public FontDescriptor(Font font)
        {
            Font = font;
        }

        public Font Font { get; }
    }
}
