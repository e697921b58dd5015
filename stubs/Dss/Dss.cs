// Stand-in for the DSS/CCR runtime of Microsoft Robotics Developer Studio, which no package registry serves.
// It holds only what the proxy, the transforms and the example call; the example plays the DSS host's part.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Dss.Core.Attributes
{
    public class DataContractAttribute : Attribute
    {
        public string Namespace { get; set; }
    }

    public class DataMemberAttribute : Attribute
    {
        public int Order { get; set; }
        public bool IsRequired { get; set; }
    }

    public class DataMemberConstructorAttribute : Attribute
    {
        public int Order { get; set; }
    }
}

namespace Microsoft.Dss.Core
{
    public interface IDssSerializable
    {
        void CopyTo(IDssSerializable target);
        void Serialize(BinaryWriter writer);
        object Deserialize(BinaryReader reader);
    }
}

namespace Microsoft.Dss.Core.Transforms
{
    public delegate object Transform(object transformFrom);

    // Keeps each transform under the type it converts from; registering a type again replaces its transform.
    public class TransformBase
    {
        private static readonly Dictionary<Type, Transform> transforms = new Dictionary<Type, Transform>();

        public static void AddProxyTransform(Type transformFrom, Transform transform)
        {
            lock (transforms) transforms[transformFrom] = transform;
        }

        public static void AddSourceTransform(Type transformFrom, Transform transform)
        {
            AddProxyTransform(transformFrom, transform);
        }

        // The host's lookup: the transform for the given type, or null when none is registered.
        public static Transform GetTransform(Type transformFrom)
        {
            lock (transforms) return transforms.TryGetValue(transformFrom, out Transform transform) ? transform : null;
        }
    }
}

namespace Microsoft.Ccr.Core
{
    // An operation's response port: the handling side posts its answer, the sender takes it out.
    public class PortSet<T0, T1>
    {
        private readonly Queue<object> items = new Queue<object>();

        public void Post(T0 item)
        {
            lock (items) items.Enqueue(item);
        }

        public void Post(T1 item)
        {
            lock (items) items.Enqueue(item);
        }

        // The oldest item posted and not yet taken, or null when there is none.
        public object Take()
        {
            lock (items) return items.Count > 0 ? items.Dequeue() : null;
        }
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    public class DsspOperation<TBody, TResponse> where TResponse : new()
    {
        public DsspOperation() : this(default(TBody))
        {
        }

        public DsspOperation(TBody body) : this(body, new TResponse())
        {
        }

        public DsspOperation(TBody body, TResponse responsePort)
        {
            Body = body;
            ResponsePort = responsePort;
        }

        public TBody Body { get; set; }
        public TResponse ResponsePort { get; set; }
    }

    public class Replace<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : new()
    {
        public Replace()
        {
        }

        public Replace(TBody body) : base(body)
        {
        }

        public Replace(TBody body, TResponse responsePort) : base(body, responsePort)
        {
        }
    }

    public class Update<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : new()
    {
        public Update()
        {
        }

        public Update(TBody body) : base(body)
        {
        }

        public Update(TBody body, TResponse responsePort) : base(body, responsePort)
        {
        }
    }

    public class DefaultReplaceResponseType
    {
    }

    public class DefaultUpdateResponseType
    {
    }
}

namespace W3C.Soap
{
    public class Fault
    {
    }
}
