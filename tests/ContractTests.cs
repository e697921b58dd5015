/*
 * Checks the proxy contract from the outside: Clone gives an independent copy, serializing and
 * deserializing keeps the values and reads exactly the bytes written, loading the Transforms class
 * registers a transform for every type in both directions, conversions keep every value, and
 * operations hold their body and answer through their response port. Proxy and service objects
 * share no type, so each comparison goes through the string Values builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Dss.Transforms.TransformBrareLia;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using NordeNor.Proxy;
using W3C.Soap;
using Xunit;

public class ContractTests
{
    // Several buttons, a null entry and a button with a null name.
    private static NordeNorState State() => new NordeNorState { Buttons = new List<Button> { new Button(ButtonDirection.Left) { Name = "Left", Pressed = true }, null, new Button(ButtonDirection.Right) } };

    /// <summary>
    /// Holds the same values as State but in service types, so proxy-to-service and
    /// service-to-proxy results can be compared with the same expectations.
    /// </summary>
    private static NordeNor.NordeNorState ServiceState() => new NordeNor.NordeNorState { Buttons = new List<NordeNor.Button> { new NordeNor.Button { Name = "Left", Direction = ButtonDirection.Left, Pressed = true }, null, new NordeNor.Button { Direction = ButtonDirection.Right } } };

    // The values of a proxy or service object, lists and nulls included, so that either side can be compared with the other.
    private static string Values(object item) =>
        item == null ? "null"
        : item is IEnumerable<object> list ? "[" + string.Join(";", list.Select(Values)) + "]"
        : item is string || item.GetType().IsValueType ? item.ToString()
        : string.Join(",", item.GetType().GetProperties().Select(p => Values(p.GetValue(item))));

    // As the host does: load the Transforms class, then find the transform registered for the item's type.
    private static object Convert(object from)
    {
        // The runtime runs a class constructor at most once, so calling this on every conversion
        // is cheap and keeps the tests independent of their order.
        RuntimeHelpers.RunClassConstructor(typeof(Transforms).TypeHandle);
        return TransformBase.GetTransform(from.GetType())(from);
    }

    private static object RoundTrip(IDssSerializable item)
    {
        MemoryStream stream = new MemoryStream();
        item.Serialize(new BinaryWriter(stream));
        stream.Position = 0;
        // Reading goes into a fresh instance of the item's own runtime type, which must have a
        // parameterless constructor.
        object read = ((IDssSerializable)Activator.CreateInstance(item.GetType())).Deserialize(new BinaryReader(stream));
        // Confirms that Deserialize read exactly the bytes Serialize wrote, no fewer and no more.
        Assert.Equal(stream.Length, stream.Position);
        return read;
    }

    private static void AssertConverted(object from, string toNamespace)
    {
        object to = Convert(from);
        // The target must have the same simple name in the other namespace; for example,
        // NordeNor.Proxy.Button must become NordeNor.Button.
        Assert.Equal(toNamespace + "." + from.GetType().Name, to.GetType().FullName);
        Assert.Equal(Values(from), Values(to));
    }

    [Fact]
    public void CloneCopiesTheStateAndEachMessage()
    {
        NordeNorState state = State();
        NordeNorState copy = (NordeNorState)state.Clone();
        Assert.Equal(Values(state), Values(copy));
        // The null entry must stay null in the copy and not be replaced by a new button.
        Assert.Null(copy.Buttons[1]);
        copy.Buttons[0].Pressed = false;
        copy.Buttons.Add(new Button());
        // After the copy's first button and its list are changed, the original still equals a
        // fresh State, which shows the list and its buttons were copied rather than shared.
        Assert.Equal(Values(State()), Values(state));
        foreach (ICloneable item in new ICloneable[] { new Button(ButtonDirection.Stop) { Name = "Stop" }, new ButtonPressRequest(ButtonDirection.Forwards) { Name = "Forwards" }, new ButtonReleaseRequest(ButtonDirection.Backwards) })
            Assert.Equal(Values(item), Values(item.Clone()));
    }

    [Fact]
    public void SerializeThenDeserializeGivesBackTheSameValues()
    {
        foreach (IDssSerializable item in new IDssSerializable[] { State(), new ButtonPressRequest(ButtonDirection.Forwards) { Name = "Forwards" }, new ButtonReleaseRequest(ButtonDirection.Backwards) })
            Assert.Equal(Values(item), Values(RoundTrip(item)));
        // A null list is written as absent and read back as the proxy's default, empty list.
        Assert.Empty(((NordeNorState)RoundTrip(new NordeNorState { Buttons = null })).Buttons);
    }

    /// <summary>
    /// Every type is covered in both directions, each starting from an instance built by its
    /// parameterless constructor.
    /// </summary>
    [Theory]
    [InlineData(typeof(NordeNorState), typeof(NordeNor.NordeNorState))]
    [InlineData(typeof(NordeNor.NordeNorState), typeof(NordeNorState))]
    [InlineData(typeof(Button), typeof(NordeNor.Button))]
    [InlineData(typeof(NordeNor.Button), typeof(Button))]
    [InlineData(typeof(ButtonPressRequest), typeof(NordeNor.ButtonPressRequest))]
    [InlineData(typeof(NordeNor.ButtonPressRequest), typeof(ButtonPressRequest))]
    [InlineData(typeof(ButtonReleaseRequest), typeof(NordeNor.ButtonReleaseRequest))]
    [InlineData(typeof(NordeNor.ButtonReleaseRequest), typeof(ButtonReleaseRequest))]
    public void LoadingTransformsRegistersEachUnderTheTypeItConvertsFrom(Type from, Type to)
    {
        Assert.IsType(to, Convert(Activator.CreateInstance(from)));
    }

    [Fact]
    public void ProxyTypesTurnIntoServiceTypes()
    {
        foreach (object proxy in new object[] { State(), new Button(ButtonDirection.Left) { Name = "Left", Pressed = true }, new ButtonPressRequest(ButtonDirection.Forwards) { Name = "Forwards" }, new ButtonReleaseRequest(ButtonDirection.Backwards) })
            AssertConverted(proxy, "NordeNor");
        // A null list stays null when going from proxy to service, whereas a serialization round
        // trip turns it into an empty list.
        Assert.Null(((NordeNor.NordeNorState)Convert(new NordeNorState { Buttons = null })).Buttons);
    }

    [Fact]
    public void ServiceTypesTurnIntoProxyTypes()
    {
        foreach (object service in new object[] { ServiceState(), new NordeNor.Button { Name = "Left", Direction = ButtonDirection.Left, Pressed = true }, new NordeNor.ButtonPressRequest { Name = "Forwards", Direction = ButtonDirection.Forwards }, new NordeNor.ButtonReleaseRequest { Direction = ButtonDirection.Backwards } })
            AssertConverted(service, "NordeNor.Proxy");
        // Meant: a null service list leaves the proxy's default, empty list.
        Assert.Empty(((NordeNorState)Convert(new NordeNor.NordeNorState { Buttons = null })).Buttons);
    }

    [Fact]
    public void OperationsCarryTheirBodyAndBringBackTheAnswer()
    {
        ButtonPressRequest request = new ButtonPressRequest(ButtonDirection.Left) { Name = "Left" };
        ButtonPress press = new ButtonPress(request);
        // The operation holds the request object itself, not a copy.
        Assert.Same(request, press.Body);
        press.ResponsePort.Post(new DefaultUpdateResponseType());
        Assert.IsType<DefaultUpdateResponseType>(press.ResponsePort.Take());

        PortSet<DefaultUpdateResponseType, Fault> port = new PortSet<DefaultUpdateResponseType, Fault>();
        // When a port is passed in, the operation uses that exact port, so the Fault posted
        // through release can be taken from port.
        ButtonRelease release = new ButtonRelease(new ButtonReleaseRequest(), port);
        release.ResponsePort.Post(new Fault());
        Assert.IsType<Fault>(port.Take());

        NordeNorState state = State();
        Replace replace = new Replace(state);
        Assert.Same(state, replace.Body);
        replace.ResponsePort.Post(new DefaultReplaceResponseType());
        Assert.IsType<DefaultReplaceResponseType>(replace.ResponsePort.Take());
    }
}
