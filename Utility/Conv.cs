namespace Utility
{
    /// <summary>
    /// Fuel flow and speed unit conversions: one US gallon is 3.785411784 litres, AvGas weighs
    /// 0.72 kg and Jet A-1 0.804 kg a litre, one kilogram is 2.20462262 pounds, and one knot is
    /// 1.150779 mph or 1.852 km/h.
    /// </summary>
    public static class Conv
    {
        private const double LitresPerGallon = 3.785411784;
        private const double AvGasKgPerLitre = 0.72;
        private const double JetA1KgPerLitre = 0.804;
        private const double PoundsPerKg = 2.20462262;

        public static double GPHtoLPH(double gallonsPerHour) { return gallonsPerHour * LitresPerGallon; }

        public static double KGHRtoGPHAvGas(double kgPerHour) { return kgPerHour / AvGasKgPerLitre / LitresPerGallon; }

        public static double GPHtoKGHRAvGas(double gallonsPerHour) { return gallonsPerHour * LitresPerGallon * AvGasKgPerLitre; }

        public static double KGHRtoPPHAvGas(double kgPerHour) { return kgPerHour * PoundsPerKg; }

        public static double GPHtoPPHAvGas(double gallonsPerHour) { return GPHtoKGHRAvGas(gallonsPerHour) * PoundsPerKg; }

        public static double KGHRtoGPHJetA1(double kgPerHour) { return kgPerHour / JetA1KgPerLitre / LitresPerGallon; }

        public static double GPHtoKGHRJetA1(double gallonsPerHour) { return gallonsPerHour * LitresPerGallon * JetA1KgPerLitre; }

        public static double KGHRtoPPHJetA1(double kgPerHour) { return kgPerHour * PoundsPerKg; }

        public static double GPHtoPPHJetA1(double gallonsPerHour) { return GPHtoKGHRJetA1(gallonsPerHour) * PoundsPerKg; }

        public static double KNOTStoMPH(double knots) { return knots * 1.150779; }

        public static double KNOTStoKPH(double knots) { return knots * 1.852; }
    }
}
