/*
 * Converts NordeNor state, button and button press and release request objects between their proxy
 * and source forms, in both directions, by building a new target object and copying fields across.
 * The static constructor calls Register once, the first time the class is used, and Register pairs
 * each type with its converter through TransformBase. The two state converters walk the Buttons
 * list element by element and pass each non-null element to the matching button converter. The
 * request converters copy Name and Direction only.
 */
using NordeNor.Proxy;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;

namespace Dss.Transforms.TransformBrareLia
{
    public class Transforms : TransformBase
    {
        static Transforms()
        {
            Register();
        }

        /// <summary>
        /// Makes eight registrations, covering four types in both directions. AddProxyTransform is
        /// keyed by a proxy type and given the converter that produces the source type.
        /// AddSourceTransform is keyed by the source type and given the reverse converter.
        /// </summary>
        public static void Register()
        {
            AddProxyTransform(typeof(NordeNor.Proxy.NordeNorState), new Transform(NordeNor_Proxy_NordeNorState_TO_NordeNor_NordeNorState));
            AddSourceTransform(typeof(NordeNor.NordeNorState), new Transform(NordeNor_NordeNorState_TO_NordeNor_Proxy_NordeNorState));
            AddProxyTransform(typeof(NordeNor.Proxy.Button), new Transform(NordeNor_Proxy_Button_TO_NordeNor_Button));
            AddSourceTransform(typeof(NordeNor.Button), new Transform(NordeNor_Button_TO_NordeNor_Proxy_Button));
            AddProxyTransform(typeof(NordeNor.Proxy.ButtonPressRequest), new Transform(NordeNor_Proxy_ButtonPressRequest_TO_NordeNor_ButtonPressRequest));
            AddSourceTransform(typeof(NordeNor.ButtonPressRequest), new Transform(NordeNor_ButtonPressRequest_TO_NordeNor_Proxy_ButtonPressRequest));
            AddProxyTransform(typeof(NordeNor.Proxy.ButtonReleaseRequest), new Transform(NordeNor_Proxy_ButtonReleaseRequest_TO_NordeNor_ButtonReleaseRequest));
            AddSourceTransform(typeof(NordeNor.ButtonReleaseRequest), new Transform(NordeNor_ButtonReleaseRequest_TO_NordeNor_Proxy_ButtonReleaseRequest));
        }


        /// <summary>
        /// Builds a new source state from a proxy state. transformFrom must be a proxy
        /// NordeNorState: another type throws InvalidCastException at the cast, and null throws
        /// when Buttons is read. The list keeps its length and order, so three proxy buttons with a
        /// null in the middle become three entries with a null in the middle.
        /// </summary>
        public static object NordeNor_Proxy_NordeNorState_TO_NordeNor_NordeNorState(object transformFrom)
        {
            NordeNor.NordeNorState toType = new NordeNor.NordeNorState();
            NordeNor.Proxy.NordeNorState other = (NordeNor.Proxy.NordeNorState)transformFrom;
            if (other.Buttons != null)
            {
                int length = other.Buttons.Count;
                // Presetting the capacity to the source count means adding the elements never
                // regrows the list.
                List<NordeNor.Button> result = new List<NordeNor.Button>(length);
                for (int i = 0; i < length; i++)
                {
                    NordeNor.Button arrayItem = null;
                    if (other.Buttons[i] != null)
                        arrayItem = (NordeNor.Button)NordeNor_Proxy_Button_TO_NordeNor_Button(other.Buttons[i]);
                    result.Add(arrayItem);
                }
                toType.Buttons = result;
            }
            else
            {
                // A null list stays null rather than becoming an empty list.
                toType.Buttons = null;
            }
            return toType;
        }

        /// <summary>
        /// Mirrors the proxy-to-source state conversion, keeping null elements in place. Unlike
        /// that direction, there is no else branch. A null source list therefore leaves the proxy's
        /// Buttons as the new proxy object was constructed.
        /// </summary>
        public static object NordeNor_NordeNorState_TO_NordeNor_Proxy_NordeNorState(object transformFrom)
        {
            NordeNor.Proxy.NordeNorState toType = new NordeNor.Proxy.NordeNorState();
            NordeNor.NordeNorState other = (NordeNor.NordeNorState)transformFrom;
            if (other.Buttons != null)
            {
                int length = other.Buttons.Count;
                List<NordeNor.Proxy.Button> result = new List<NordeNor.Proxy.Button>(length);
                for (int i = 0; i < length; i++)
                {
                    NordeNor.Proxy.Button current = null;
                    NordeNor.Button arrayItem = other.Buttons[i];
                    if (arrayItem != null)
                        current = (NordeNor.Proxy.Button)NordeNor_Button_TO_NordeNor_Proxy_Button(arrayItem);
                    result.Add(current);
                }
                toType.Buttons = result;
            }
            return toType;
        }

        /// <summary>
        /// Copies Name, Direction and Pressed into a new object. The state converters call this
        /// once for each non-null list element.
        /// </summary>
        public static object NordeNor_Proxy_Button_TO_NordeNor_Button(object transformFrom)
        {
            NordeNor.Button toType = new NordeNor.Button();
            NordeNor.Proxy.Button other = (NordeNor.Proxy.Button)transformFrom;
            toType.Name = other.Name;
            toType.Direction = other.Direction;
            toType.Pressed = other.Pressed;
            return toType;
        }

        /// <summary>
        /// Reverse of the proxy-to-source button copy, using the same three fields.
        /// </summary>
        public static object NordeNor_Button_TO_NordeNor_Proxy_Button(object transformFrom)
        {
            NordeNor.Proxy.Button toType = new NordeNor.Proxy.Button();
            NordeNor.Button other = (NordeNor.Button)transformFrom;
            toType.Name = other.Name;
            toType.Direction = other.Direction;
            toType.Pressed = other.Pressed;
            return toType;
        }

        /// <summary>
        /// Copies only Name and Direction into a new source request. A null argument throws when
        /// Name is read.
        /// </summary>
        public static object NordeNor_Proxy_ButtonPressRequest_TO_NordeNor_ButtonPressRequest(object transformFrom)
        {
            NordeNor.ButtonPressRequest toType = new NordeNor.ButtonPressRequest();
            NordeNor.Proxy.ButtonPressRequest other = (NordeNor.Proxy.ButtonPressRequest)transformFrom;
            toType.Name = other.Name;
            toType.Direction = other.Direction;
            return toType;
        }

        /// <summary>
        /// Reverse of the proxy-to-source press request copy, using the same two fields.
        /// </summary>
        public static object NordeNor_ButtonPressRequest_TO_NordeNor_Proxy_ButtonPressRequest(object transformFrom)
        {
            NordeNor.Proxy.ButtonPressRequest toType = new NordeNor.Proxy.ButtonPressRequest();
            NordeNor.ButtonPressRequest other = (NordeNor.ButtonPressRequest)transformFrom;
            toType.Name = other.Name;
            toType.Direction = other.Direction;
            return toType;
        }

        /// <summary>
        /// The release request carries the same two fields as the press request and is copied the
        /// same way.
        /// </summary>
        public static object NordeNor_Proxy_ButtonReleaseRequest_TO_NordeNor_ButtonReleaseRequest(object transformFrom)
        {
            NordeNor.ButtonReleaseRequest toType = new NordeNor.ButtonReleaseRequest();
            NordeNor.Proxy.ButtonReleaseRequest other = (NordeNor.Proxy.ButtonReleaseRequest)transformFrom;
            toType.Name = other.Name;
            toType.Direction = other.Direction;
            return toType;
        }

        /// <summary>
        /// Reverse of the proxy-to-source release request copy, using the same two fields.
        /// </summary>
        public static object NordeNor_ButtonReleaseRequest_TO_NordeNor_Proxy_ButtonReleaseRequest(object transformFrom)
        {
            NordeNor.Proxy.ButtonReleaseRequest toType = new NordeNor.Proxy.ButtonReleaseRequest();
            NordeNor.ButtonReleaseRequest other = (NordeNor.ButtonReleaseRequest)transformFrom;
            toType.Name = other.Name;
            toType.Direction = other.Direction;
            return toType;
        }
    }
}
