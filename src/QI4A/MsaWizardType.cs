namespace QI4A
{
    /// <summary>
    /// MSA욥덜잚謹
    /// </summary>
    public enum MsaWizardType
    {
        /// <summary>
        /// MeasurementRepeat is 0. The existing summaries on the two attribute members are
        /// identical, so the member names decide which one is which.
        /// </summary>
        MeasurementRepeat,
        MeasurementNoRepeat,
        /// <summary>
        /// 綱暠朞桿샀，input뒤寧，input呵겨
        /// </summary>
        AttributeStandardKnownVariableStandardUnknown, 
        /// <summary>
        /// 綱暠灌朞桿，input뒤寧，input呵겨
        /// </summary>
        AttributeStandardKnownVariableStandardKnown, 

    }
}
