/*
 * Shared fixtures: Host builds one application, loads the add-in into it once per process and
 * restores an empty, logged-out state; Replies puts a scripted handler behind the add-in's HTTP
 * client and records each request; MessageBoxes dismisses message boxes so code that shows them
 * can run to its end. A test sets state with Reset or LogIn and then scripts replies with Use, and
 * each Use replaces the client that every later request goes through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using FenbeVo;
using FenbeVo.Internal;
using Xunit;

// The add-in keeps its state in statics and runs on one UI thread, as in ArcMap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenbeVo.Tests
{
    /// <summary>
    /// The stand-in ArcMap application, handed to the add-in's startup object as a host does.
    /// </summary>
    static class Host
    {
        public static readonly MxApplicationClass App = new MxApplicationClass();

        static Host()
        {
            // The properties dock window type is registered under the add-in's id before Load, so
            // it is already there when the add-in starts.
            App.DockableWindowTypes.Add(ThisAddIn.IDs.PropertiesDockWin, typeof(PropertiesDockWin.AddinImplementation));
            // A static constructor runs once, on first use of Host, so the add-in is loaded once
            // per test run; the result of Load is not checked.
            new AddInStartupObject().Load(App);
        }

        /// <summary>
        /// Read anew on each use, so it follows whatever focus map the document holds.
        /// </summary>
        public static IMapLayers Map => (IMapLayers)((IMxDocument)App.Document).FocusMap;

        /// <summary>An empty map and a logged-out add-in.</summary>
        public static void Reset()
        {
            // Deleting layer 0 shifts the rest down, so taking index 0 until the count reaches
            // zero empties the map without walking a list that changes under it.
            while (Map.LayerCount > 0)
            {
                Map.DeleteLayer(Map.get_Layer(0));
            }
            Ixtalor.LoggedIn = false;
            AddinEnv.ApiStreamToken = null;
            FilterForm.ApplyingFilter = FilterForm.imagesSelected = FilterForm.cloudSelected = false;
            FilterForm.onaSelected = FilterForm.sunElSelected = FilterForm.dateSelected = false;
            // With an empty previous box the next GetImagesInExtent cannot match it, so it sends a
            // request even for an extent streamed before.
            ImageStream.previousBBOX = "";
        }

        /// <summary>
        /// Sets the logged-in state directly, so no sign-in request is made.
        /// </summary>
        public static void LogIn(string key)
        {
            Ixtalor.LoggedIn = true;
            AddinEnv.ApiStreamToken = key;
        }

        /// <summary>
        /// Gives null when no group layer has that name.
        /// </summary>
        public static ILayer Group(string name) => Map.Layer.FirstOrDefault(l => l is IGroupLayer && l.Name == name);

        public static string[] Names(ILayer layer)
        {
            // Throws InvalidCastException for a layer that is not composite.
            ICompositeLayer group = (ICompositeLayer)layer;
            return Enumerable.Range(0, group.Count).Select(i => group.get_Layer(i).Name).ToArray();
        }
    }

    /// <summary>
    /// Answers the add-in's HTTP requests, as AddinEnv.httpClient's handler, and keeps them.
    /// </summary>
    class Replies : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> answer;
        /// <summary>
        /// Every request is recorded in the order it was sent, including those the answer throws
        /// on.
        /// </summary>
        public readonly List<HttpRequestMessage> Requests = new List<HttpRequestMessage>();

        private Replies(Func<HttpRequestMessage, HttpResponseMessage> answer)
        {
            this.answer = answer;
        }

        public static Replies Use(Func<HttpRequestMessage, HttpResponseMessage> answer)
        {
            Replies replies = new Replies(answer);
            // The add-in sends through this static client, so from here on every request reaches
            // this handler, and an earlier Replies sees no more.
            AddinEnv.httpClient = new HttpClient(replies);
            return replies;
        }

        public static HttpResponseMessage Json(string body, HttpStatusCode status = HttpStatusCode.OK)
        {
            return new HttpResponseMessage(status) { Content = new StringContent(body) };
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Added before the answer runs, so a failing assertion inside the answer still leaves
            // the request on record.
            Requests.Add(request);
            return Task.FromResult(answer(request));
        }
    }

    /// <summary>
    /// Runs an action and closes each message box that it shows (they block under Mono).
    /// </summary>
    static class MessageBoxes
    {
        public static List<string> Close(Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on this thread's message loop, which runs while a modal
            // message box waits, so the box is closed from within its own loop about every 20 ms.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The open forms are copied to a list first, since closing one changes
                    // Application.OpenForms; the type name and the msgbox_text field are Mono's
                    // own.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            // Texts come in the order the boxes were closed.
            return texts;
        }
    }
}
