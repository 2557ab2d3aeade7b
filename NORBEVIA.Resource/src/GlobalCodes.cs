namespace NORBEVIA.Resource
{
    /// <summary>Codes shared by the parts.</summary>
    public static class GlobalCodes
    {
        /// <summary>
        /// Stirrup zone of a beam span, passed as the int sectPos of
        /// ContRebarBeamConnectUnit.GetStirrupArrangeNumber: 0 left, 1 centre, 2 right, any
        /// other value the whole span.
        /// </summary>
        public static class REBAR_TYPE_E
        {
            public const int LEFT = 0;
            public const int CENTER = 1;
            public const int RIGHT = 2;
            public const int ALL = 3;
        }
    }
}
