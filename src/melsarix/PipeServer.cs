using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace lanneNia.melsarix
{
    public static class PipeServer
    {
        private static NamedPipeServerStream? _pipe;
        private static NamedPipeServerStream? _czekajacy;
        private static Thread? _thread;
        private static bool _running;

        public static readonly string pipeName;
        private static readonly Encoding ansi = Encoding.GetEncoding(0);
        public static event Action<string>? MessageReceived;
        public static event Action<string>? MessageSent;

        private static readonly ConcurrentDictionary<NamedPipeServerStream, byte> _clients = new();

        static PipeServer()
        {
            using var reg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MELSARIX");
            // A missing IDinstalacji value gives "lanneNia-lanneNia"; id "A1" gives "lanneNia-A1".
            pipeName = $"lanneNia-" + (reg?.GetValue("IDinstalacji", "lanneNia").ToString() ?? "");
        }

        public static int Klientow => _clients.Count;

        /// <summary>
        /// Runs two listeners: the accept loop for broadcast clients and one request/reply pipe on
        /// a background thread.
        /// </summary>
        public static void Start()
        {
            _running = true;

            _ = Task.Run(() => AcceptLoopAsync());

            // A failure ends the reply loop; it is logged, not lost with the task.
            _thread = new Thread(() => { ServerLoopAsync().ContinueWith(t => Const.Loguj("Serwer potoku " + pipeName + " przerwał pracę.",
                t.Exception.GetBaseException().Message), TaskContinuationOptions.OnlyOnFaulted); })
            { IsBackground = true };
            _thread.Start();
        }

        private static async Task AcceptLoopAsync()
        {
            while (_running)
            {
                // A fresh instance each pass lets the next client connect while earlier ones stay
                // open; its monitor task owns and disposes it.
                var pipe = new NamedPipeServerStream(
                    pipeName,
                    PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Message,
                    PipeOptions.Asynchronous);

                _czekajacy = pipe;
                await pipe.WaitForConnectionAsync();
                // Added only once connected, so broadcasts never reach an instance still waiting.
                _clients.TryAdd(pipe, 0);

                _ = Task.Run(() => MonitorClientAsync(pipe));
            }
        }

        private static async Task ServerLoopAsync()
        {
            // Every instance of one pipe name must declare the same instance count.
            _pipe = new NamedPipeServerStream(
                pipeName,
                PipeDirection.InOut,
                NamedPipeServerStream.MaxAllowedServerInstances,
                PipeTransmissionMode.Message);

            _pipe.WaitForConnection();

            using var reader = new StreamReader(_pipe, ansi);
            using var writer = new StreamWriter(_pipe, ansi);
            {
                writer.AutoFlush = true;
                // The greeting goes first; every line after it is reported and answered with the
                // reply ProcessMsg gives.
                writer.WriteLine("lanneNia=OK");

                while (_running)
                {
                    string? msg;
                    while ((msg = reader.ReadLine()) != null)
                    {
                        string response = await ProcessMsg(msg);
                        writer.WriteLine(response);
                    }
                    // The client has gone; the pipe waits for the next one and greets it.
                    _pipe.Disconnect();
                    _pipe.WaitForConnection();
                    writer.WriteLine("lanneNia=OK");
                }
            }
        }

        public static async Task BroadcastAsync(string message)
        {
            // CRLF ends the line the same way WriteLine does on Windows.
            var bytes = ansi.GetBytes(message + "\r\n");

            foreach (var client in _clients.Keys)
            {
                if (!client.IsConnected) continue;

                // Failures are caught per client so one dropped client does not stop the rest.
                try
                {
                    await client.WriteAsync(bytes, 0, bytes.Length);
                    await client.FlushAsync();
                }
                catch
                {
                    // klient mógł się rozłączyć — ignorujemy błąd
                }
            }
        }

        public static async Task<bool> WriteString(string msg)
        {
            if (_pipe == null)
                return false;

            // The pipe stays open for the reply loop after this writer is disposed.
            using var writer = new StreamWriter(_pipe, ansi, 1024, leaveOpen: true)
            {
                AutoFlush = true
            };

            await writer.WriteLineAsync(msg);
            return true;
        }

        private static async Task<string> ProcessMsg(string msg)
        {
            MessageReceived?.Invoke(msg);
            // "abc" gives "OK 3 bajtów"; Length counts UTF-16 chars, not encoded bytes.
            string res = $"OK {msg.Length} bajtów";
            MessageSent?.Invoke(res);
            return res;
        }

        private static async Task MonitorClientAsync(NamedPipeServerStream pipe)
        {
            // IsConnected changes only after I/O fails, so a read waits for the client to go:
            // it gives 0 bytes then, or throws.
            try
            {
                var bufor = new byte[256];
                while (await pipe.ReadAsync(bufor, 0, bufor.Length) > 0) { }
            }
            finally
            {
                pipe.Dispose();

                // Runs even if polling throws, so Klientow always drops when a client goes.
                _clients.TryRemove(pipe, out _);
            }
        }

        public static void Stop()
        {
            _running = false;

            // Disposing ends each client's polling, and its monitor task then removes it from the
            // set.
            foreach (var s in _clients.Keys)
                s.Dispose();
            // The accept loop's waiting instance ends its wait and the loop.
            _czekajacy?.Dispose();

            if (_pipe != null)
            {
                try { _pipe?.Disconnect(); }
                catch { }
                _pipe?.Dispose();
            }
        }
    }
}
