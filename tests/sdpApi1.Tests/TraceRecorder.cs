using System;
using System.Diagnostics;
using System.Text;
using Xunit;

// Trace listeners and the firmware version cache are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sdpApi1.Tests
{
    /// <summary>
    /// Records what is reported through Trace while it is open.
    /// </summary>
    sealed class TraceRecorder : TraceListener
    {
        readonly StringBuilder text = new StringBuilder();

        public TraceRecorder()
        {
            Trace.Listeners.Add(this);
        }

        public string Text { get { return text.ToString(); } }

        public override void Write(string message) { text.Append(message); }

        public override void WriteLine(string message) { text.AppendLine(message); }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
