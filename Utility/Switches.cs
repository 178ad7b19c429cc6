using System.Collections.Generic;
using System.Linq;
using MemoryMap;

namespace Utility
{
    public static class Switches
    {
        /// <summary>
        /// The names of the switch data points the simulator publishes in AcfSystemsData.
        /// </summary>
        public static List<string> getAllSwitchDataPoints()
        {
            return typeof(AcfSystemsData.Fields).GetFields().Select(field => field.Name).ToList();
        }
    }
}
