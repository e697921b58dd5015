namespace NordeNor.Proxy
{
    using Microsoft.Dss.Core.Attributes;

    // The direction buttons of the dialog.
    [DataContract(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html")]
    public enum ButtonDirection
    {
        /// <summary>
        /// Written as an Int32 on the wire, from Stop = 0 to Right = 4, so reordering the members
        /// changes the values sent. An unset direction is Stop.
        /// </summary>
        Stop = 0,
        Forwards,
        Backwards,
        Left,
        Right,
    }
}
