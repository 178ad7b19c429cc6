using MemoryMap;

namespace Utility
{
    public static class PowerUtils
    {
        public static void initialize()
        {
            AcfSystemsData.openOrCreate();
            AcfSystemsData.initialize();
        }

        /// <summary>
        /// Always on when automatic is false; otherwise on while the chosen bus has power: the
        /// avionics bus, or either battery.
        /// </summary>
        public static bool IsSwitchedOn(bool avionics, bool automatic)
        {
            if (!automatic)
            {
                return true;
            }
            AcfSystemsData.read();
            if (avionics)
            {
                return AcfSystemsData.data.AvionicsPowerOn > 0;
            }
            return AcfSystemsData.data.Battery1PowerOn > 0 || AcfSystemsData.data.Battery2PowerOn > 0;
        }
    }
}
