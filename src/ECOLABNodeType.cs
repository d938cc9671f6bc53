namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// ECO Lab Node Types
    /// </summary>
    public enum ECOLABNodeType
    {
        ///<summary>
        /// State variables
        /// </summary>
        StateVariables,
        ///<summary>
        /// Forcings
        /// </summary>
        Forcings,
        /// <summary>
        /// Constants
        /// </summary>
        Constants,
        /// <summary>
        /// Processes
        /// </summary>
        Processes,
        /// <summary>
        /// Auxillary Variables
        /// </summary>
        AuxillaryVars,
        /// <summary>
        /// Delivered Outputs
        /// </summary>
        DeliveredOutputs

    }
}
