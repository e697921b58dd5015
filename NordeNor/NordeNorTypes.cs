/*
 * Mutable data-contract classes for the service's state and for the bodies of its press and
 * release requests; they have only implicit parameterless constructors, so transforms and callers
 * fill the properties one at a time.
 */
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using NordeNor.Proxy;

// The service's own types, which the transforms turn the proxy types into and back.
namespace NordeNor
{
    [DataContract(Namespace = "http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class NordeNorState
    {
        /// <summary>
        /// Starts as an empty list, but the setter accepts null, and converting a proxy state whose
        /// list is null leaves this null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<Button> Buttons { get; set; } = new List<Button>();
    }

    [DataContract(Namespace = "http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class Button
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ButtonDirection Direction { get; set; }

        /// <summary>
        /// Answer in the example sets this when the service marks the button pressed or released.
        /// </summary>
        [DataMember]
        public bool Pressed { get; set; }
    }

    [DataContract(Namespace = "http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class ButtonPressRequest
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ButtonDirection Direction { get; set; }
    }

    [DataContract(Namespace = "http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class ButtonReleaseRequest
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ButtonDirection Direction { get; set; }
    }
}
