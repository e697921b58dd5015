/*
 * Builds a proxy state of three buttons, writes it to a memory stream and reads it back, then
 * converts it to the service's state and back through transforms looked up by runtime type.
 * Unqualified type names here are the proxy types from NordeNor.Proxy, and NordeNor-qualified ones
 * are the service types. One service state object is shared by every later step: Answer changes it
 * in place, and the last printout shows both changes. The Transforms class constructor must run
 * before any Convert call, since the transforms are registered only when that class is loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Dss.Transforms.TransformBrareLia;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using NordeNor.Proxy;
using W3C.Soap;

// Plays the DSS host's part: loads the transforms, sends the proxy state over the wire format,
// turns it into the service's state and back, and has the service answer a button press and release.
public static class Program
{
    public static void Main()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Transforms).TypeHandle);

        NordeNorState state = new NordeNorState();
        state.Buttons.Add(new Button(ButtonDirection.Forwards) { Name = "Up" });
        state.Buttons.Add(new Button(ButtonDirection.Left) { Name = "Left", Pressed = true });
        state.Buttons.Add(new Button(ButtonDirection.Stop) { Name = "Stop" });
        Print("Proxy state", state.Buttons);

        MemoryStream stream = new MemoryStream();
        state.Serialize(new BinaryWriter(stream));
        stream.Position = 0;
        // Deserialize is called on a fresh instance and returns object, so the result is cast back
        // to the proxy state.
        NordeNorState received = (NordeNorState)new NordeNorState().Deserialize(new BinaryReader(stream));
        Print("Deserialized", received.Buttons);

        // The transform is chosen by the argument's runtime type, so the proxy state becomes the
        // service state and, on the next lines, the service state becomes a proxy state again.
        NordeNor.NordeNorState service = (NordeNor.NordeNorState)Convert(received);
        Print("Service state", service.Buttons);
        Print("Back to proxy", ((NordeNorState)Convert(service)).Buttons);

        ButtonPress press = new ButtonPress(new ButtonPressRequest(ButtonDirection.Forwards) { Name = "Up" });
        NordeNor.ButtonPressRequest pressed = (NordeNor.ButtonPressRequest)Convert(press.Body);
        // Up exists in the service state, so Answer marks it pressed and posts
        // DefaultUpdateResponseType rather than a Fault.
        Answer(service, pressed.Name, true, press.ResponsePort);
        Console.WriteLine("ButtonPress answered: " + press.ResponsePort.Take().GetType().Name);

        // Left started pressed, so after this release the final printout shows Up pressed and both
        // Left and Stop released.
        ButtonRelease release = new ButtonRelease(new ButtonReleaseRequest(ButtonDirection.Left) { Name = "Left" });
        NordeNor.ButtonReleaseRequest released = (NordeNor.ButtonReleaseRequest)Convert(release.Body);
        Answer(service, released.Name, false, release.ResponsePort);
        Console.WriteLine("ButtonRelease answered: " + release.ResponsePort.Take().GetType().Name);
        Print("Service state after both", service.Buttons);
    }

    private static object Convert(object from)
    {
        // GetTransform returns null for an unregistered type, and invoking that null delegate
        // throws NullReferenceException.
        return TransformBase.GetTransform(from.GetType())(from);
    }

    // The service's side: marks the named button pressed or released, or answers with a Fault when there is none.
    private static void Answer(NordeNor.NordeNorState service, string name, bool pressed, PortSet<DefaultUpdateResponseType, Fault> responsePort)
    {
        // Null entries are skipped; Find returns the first match, so if two buttons share a name,
        // only the first is changed.
        NordeNor.Button button = service.Buttons.Find(b => b != null && b.Name == name);
        if (button == null)
        {
            responsePort.Post(new Fault());
            return;
        }

        button.Pressed = pressed;
        responsePort.Post(new DefaultUpdateResponseType());
    }

    /// <summary>
    /// Taking dynamic lets the same method print proxy and service buttons, because Name, Direction
    /// and Pressed are resolved at run time.
    /// </summary>
    private static void Print(string step, IEnumerable<dynamic> buttons)
    {
        Console.WriteLine(step + ":");
        foreach (dynamic button in buttons)
            Console.WriteLine("  " + button.Name + ": " + button.Direction + (button.Pressed ? ", pressed" : ", released"));
    }
}
