/*
 * Defines the data types and operation messages for a Microsoft DSS service: a state holding a
 * list of buttons, request bodies for pressing and releasing a button, and three message classes
 * that wrap those bodies with a response port. Each data type implements IDssSerializable and
 * ICloneable the same way. CopyTo copies fields into an existing instance, and Clone creates a
 * fresh instance and then calls CopyTo. Serialize and Deserialize use a binary layout in which
 * each nullable reference is preceded by a presence byte: 0 means absent and 1 means present. Each
 * Deserialize must read fields in exactly the order and widths that its Serialize writes them, or
 * every later field is misread.
 */
namespace NordeNor.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;

    /// <summary>
    /// State carried whole by the Replace message. It is a list of buttons in which individual
    /// entries may be null.
    /// </summary>
    [DataContract(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html")]
    [XmlRoot(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html", ElementName="NordeNorState")]
    public class NordeNorState : IDssSerializable, ICloneable
    {
        /// <summary>
        /// Starts as an empty list, so a new state serializes as marker 1 and count 0 rather than
        /// as the null marker. The setter can still assign null.
        /// </summary>
        private List<Button> _Buttons = new List<Button>();
        public NordeNorState()
        {
        }

        [DataMember(Order=-1, IsRequired=true)]
        public List<Button> Buttons
        {
            get
            {
                return this._Buttons;
            }

            set
            {
                this._Buttons = value;
            }
        }

        /// <summary>
        /// Deep copy. A new list of the same length is built, each non-null Button is copied into a
        /// new Button, and null entries stay null at the same index. If this list is null, the
        /// target's list is left as it was rather than set to null. A target that is not a
        /// NordeNorState makes the cast throw InvalidCastException.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            NordeNorState targetTyped = (NordeNorState)target;
            if (this._Buttons != null)
            {
                int _Buttons_Count = this._Buttons.Count;
                List<Button> _Buttons_targetCollection = new List<Button>(_Buttons_Count);
                for (int targetCollectionIndex = 0; targetCollectionIndex < _Buttons_Count; targetCollectionIndex++)
                {
                    NordeNor.Proxy.Button _Buttons_targetElement = default(NordeNor.Proxy.Button);
                    if (this._Buttons[targetCollectionIndex] != null)
                    {
                        _Buttons_targetElement = new NordeNor.Proxy.Button();
                        this._Buttons[targetCollectionIndex].CopyTo(_Buttons_targetElement);
                    }

                    _Buttons_targetCollection.Add(_Buttons_targetElement);
                }

                // The target gets its own list and Button objects, so later edits on either side
                // do not affect the other.
                targetTyped._Buttons = _Buttons_targetCollection;
            }
        }

        public virtual object Clone()
        {
            NordeNorState target = new NordeNorState();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Layout is a presence byte, then an Int32 count, then for each element a presence byte
        /// followed by that Button's bytes when present. For example, the list [a, null] writes 1,
        /// the four bytes of count 2, 1, a's bytes, then 0.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (this._Buttons == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(this._Buttons.Count);
                for (int _Buttons_index = 0; _Buttons_index < this._Buttons.Count; _Buttons_index++)
                {
                    if (this._Buttons[_Buttons_index] == null)
                    {
                        writer.Write((byte)0);
                    }
                    else
                    {
                        writer.Write((byte)1);
                        this._Buttons[_Buttons_index].Serialize(writer);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the layout written by Serialize into this instance and returns this. If the list
        /// marker is 0, _Buttons keeps its current value instead of becoming null, so on a fresh
        /// instance a null list comes back as an empty list.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                int _Buttons_lengthField = reader.ReadInt32();
                // Capacity comes from the stream. A negative count makes the List constructor
                // throw ArgumentOutOfRangeException.
                this._Buttons = new List<Button>(_Buttons_lengthField);
                for (int _Buttons_index = 0; _Buttons_index < _Buttons_lengthField; _Buttons_index++)
                {
                    // A placeholder is added first so the index exists for the assignment below.
                    // An entry whose marker is 0 stays null.
                    this._Buttons.Add(default(NordeNor.Proxy.Button));
                    if (reader.ReadByte() != 0)
                    {
                        // A new Button reads its own fields from the reader, which leaves the
                        // reader positioned at the next element's marker.
                        this._Buttons[_Buttons_index] = (NordeNor.Proxy.Button)new NordeNor.Proxy.Button().Deserialize(reader);
                    }
                }
            }

            return this;
        }
    }

    /// <summary>
    /// One button, with an optional name, a direction and a pressed flag. It is an element of the
    /// state's Buttons list.
    /// </summary>
    [XmlRoot(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html", ElementName="Button")]
    [DataContract(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class Button : IDssSerializable, ICloneable
    {
        private string _Name;
        private ButtonDirection _Direction;
        private bool _Pressed;
        public Button()
        {
        }

        /// <summary>
        /// Sets only the direction. Name stays null and Pressed stays false.
        /// </summary>
        public Button(ButtonDirection direction)
        {
            this._Direction = direction;
        }

        [DataMember(Order=-1)]
        public string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                this._Name = value;
            }
        }

        [DataMemberConstructor(Order=1)]
        [DataMember(Order=-1)]
        public ButtonDirection Direction
        {
            get
            {
                return this._Direction;
            }

            set
            {
                this._Direction = value;
            }
        }

        [DataMember(Order=-1)]
        public bool Pressed
        {
            get
            {
                return this._Pressed;
            }

            set
            {
                this._Pressed = value;
            }
        }

        /// <summary>
        /// Field-by-field copy. Sharing the name string is harmless because strings are immutable.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            NordeNor.Proxy.Button targetTyped = (NordeNor.Proxy.Button)target;
            targetTyped._Name = this._Name;
            targetTyped._Direction = this._Direction;
            targetTyped._Pressed = this._Pressed;
        }

        public virtual object Clone()
        {
            NordeNor.Proxy.Button target = new NordeNor.Proxy.Button();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Layout is a name presence byte, then the name (BinaryWriter's length-prefixed UTF-8
        /// form), then Direction as an Int32, then Pressed as one byte. For example, a null name, a
        /// direction whose integer is 2 and Pressed true give 0, 02 00 00 00, 01.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (this._Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(this._Name);
            }

            // The cast to int writes any enum value, including ones the enum does not define.
            // Deserialize casts the integer back without checking it.
            writer.Write((int)this._Direction);
            writer.Write(this._Pressed);
        }

        /// <summary>
        /// When the name marker is 0, _Name keeps its existing value rather than being reset. On
        /// the fresh instance that Deserialize is normally called on, it stays null.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                this._Name = reader.ReadString();
            }

            this._Direction = (NordeNor.Proxy.ButtonDirection)reader.ReadInt32();
            this._Pressed = reader.ReadBoolean();
            return this;
        }
    }

    /// <summary>
    /// Body of the ButtonPress message. It holds the same name and direction as Button but has no
    /// pressed flag.
    /// </summary>
    [XmlRoot(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html", ElementName="ButtonPressRequest")]
    [DataContract(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class ButtonPressRequest : IDssSerializable, ICloneable
    {
        private string _Name;
        private ButtonDirection _Direction;
        public ButtonPressRequest()
        {
        }

        public ButtonPressRequest(ButtonDirection direction)
        {
            this._Direction = direction;
        }

        [DataMember(Order=-1)]
        public string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                this._Name = value;
            }
        }

        [DataMember(Order=-1)]
        [DataMemberConstructor(Order=1)]
        public ButtonDirection Direction
        {
            get
            {
                return this._Direction;
            }

            set
            {
                this._Direction = value;
            }
        }

        /// <summary>
        /// Copies both fields. A target of another type makes the cast throw.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ButtonPressRequest targetTyped = (ButtonPressRequest)target;
            targetTyped._Name = this._Name;
            targetTyped._Direction = this._Direction;
        }

        public virtual object Clone()
        {
            ButtonPressRequest target = new ButtonPressRequest();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Layout is a name presence byte, the name when present, then Direction as an Int32. It
        /// has no trailing bool, unlike Button.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (this._Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(this._Name);
            }

            writer.Write((int)this._Direction);
        }

        /// <summary>
        /// Mirrors Serialize. A 0 marker leaves _Name unchanged, and the direction integer is cast
        /// back without a range check.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                this._Name = reader.ReadString();
            }

            this._Direction = (NordeNor.Proxy.ButtonDirection)reader.ReadInt32();
            return this;
        }
    }

    /// <summary>
    /// Body of the ButtonRelease message. Its bytes are laid out exactly like ButtonPressRequest,
    /// so only the message class tells a press from a release.
    /// </summary>
    [XmlRoot(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html", ElementName="ButtonReleaseRequest")]
    [DataContract(Namespace="http://schemas.tempuri.org/2010/08/brarelia.html")]
    public class ButtonReleaseRequest : IDssSerializable, ICloneable
    {
        private string _Name;
        private ButtonDirection _Direction;
        public ButtonReleaseRequest()
        {
        }

        public ButtonReleaseRequest(ButtonDirection direction)
        {
            this._Direction = direction;
        }

        [DataMember(Order=-1)]
        public string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                this._Name = value;
            }
        }

        [DataMemberConstructor(Order=1)]
        [DataMember(Order=-1)]
        public ButtonDirection Direction
        {
            get
            {
                return this._Direction;
            }

            set
            {
                this._Direction = value;
            }
        }

        /// <summary>
        /// Copies both fields. A target of another type makes the cast throw.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ButtonReleaseRequest targetTyped = (ButtonReleaseRequest)target;
            targetTyped._Name = this._Name;
            targetTyped._Direction = this._Direction;
        }

        public virtual object Clone()
        {
            ButtonReleaseRequest target = new ButtonReleaseRequest();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Same layout as ButtonPressRequest.Serialize: a presence byte, an optional name, then an
        /// Int32 direction.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (this._Name == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                writer.Write((byte)1);
                writer.Write(this._Name);
            }

            writer.Write((int)this._Direction);
        }

        /// <summary>
        /// A 0 marker leaves _Name unchanged. The direction integer is cast back without a range
        /// check.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                this._Name = reader.ReadString();
            }

            this._Direction = (NordeNor.Proxy.ButtonDirection)reader.ReadInt32();
            return this;
        }
    }

    /// <summary>
    /// DSS Replace operation whose body is a complete NordeNorState. Its response port accepts
    /// either a DefaultReplaceResponseType on success or a Fault.
    /// </summary>
    [Description("Indicates when the dialog state changes.")]
    [XmlType(IncludeInSchema=false)]
    [DisplayName("DialogStateChange")]
    public class Replace : Replace<NordeNorState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() : 
                base()
        {
        }

        public Replace(NordeNorState body) : 
                base(body)
        {
        }

        /// <summary>
        /// Lets the caller supply the port on which the DefaultReplaceResponseType or Fault reply
        /// will be posted.
        /// </summary>
        public Replace(NordeNorState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// DSS Update operation carrying a ButtonPressRequest. Its response port accepts either a
    /// DefaultUpdateResponseType or a Fault.
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    [Description("Indicates when a button in the dialog is pressed.")]
    [DisplayName("ButtonPress")]
    public class ButtonPress : Update<ButtonPressRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public ButtonPress() : 
                base()
        {
        }

        public ButtonPress(ButtonPressRequest body) : 
                base(body)
        {
        }

        public ButtonPress(ButtonPressRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// DSS Update operation carrying a ButtonReleaseRequest. It has the same response port type as
    /// ButtonPress.
    /// </summary>
    [Description("Indicates when a button in the dialog is released.")]
    [XmlType(IncludeInSchema=false)]
    [DisplayName("ButtonRelease")]
    public class ButtonRelease : Update<ButtonReleaseRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public ButtonRelease() : 
                base()
        {
        }

        public ButtonRelease(ButtonReleaseRequest body) : 
                base(body)
        {
        }

        public ButtonRelease(ButtonReleaseRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
