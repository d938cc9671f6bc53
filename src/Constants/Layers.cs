using System.ComponentModel;


namespace LANNOLOR.Amelia.SharedComponents.Constants
{
    /// <summary>
    /// Map layer constants
    /// </summary>
    public enum Layers
    {
        /// <summary>
        /// Node layer
        /// </summary>
        [Description("msm_Node")]
        Nodes,

        /// <summary>
        /// Link layer
        /// </summary>
        [Description("msm_Link")]
        Links,

        /// <summary>
        /// Orifice layer
        /// </summary>
        [Description("msm_Orifice")]
        Orifices,

        /// <summary>
        /// Weir layer
        /// </summary>
        [Description("msm_Weir")]
        Weirs,

        /// <summary>
        /// Valves
        /// </summary>
        [Description("msm_Valve")]
        Valves,

        /// <summary>
        /// Pump layer
        /// </summary>
        [Description("msm_Pump")]
        Pumps,

        /// <summary>
        /// Inlet layer
        /// </summary>
        [Description("msm_CurbInlet")]
        Inlets,

        /// <summary>
        /// Load point layer
        /// </summary>
        [Description("msm_LoadPoint")]
        LoadPoints,

        /// <summary>
        /// Catchment layer
        /// </summary>
        [Description("msm_Catchment")]
        Catchments,

        ///<summary>
        ///Station Layer
        ///</summary>
        [Description("m_Station")]
        Stations


    }
    /// <summary>
    /// Network Layer Constants
    /// </summary>
    public enum NetorkLayers
    {
        /// <summary>
        /// Node layer
        /// </summary>
        [Description("msm_Node")]
        Nodes,

        /// <summary>
        /// Link layer
        /// </summary>
        [Description("msm_Link")]
        Links,

        /// <summary>
        /// Orifice layer
        /// </summary>
        [Description("msm_Orifice")]
        Orifices,

        /// <summary>
        /// Weir layer
        /// </summary>
        [Description("msm_Weir")]
        Weirs,

        /// <summary>
        /// Valves
        /// </summary>
        [Description("msm_Valve")]
        Valves,

        /// <summary>
        /// Pump layer
        /// </summary>
        [Description("msm_Pump")]
        Pumps,

        /// <summary>
        /// Inlet layer
        /// </summary>
        [Description("msm_CurbInlet")]
        Inlets,

        /// <summary>
        /// Load point layer
        /// </summary>
        [Description("msm_LoadPoint")]
        LoadPoints
    }
}
