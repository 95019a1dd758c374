using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.Linq;
using sdpApi1.Enum;
using sdpApi1.Peripherals;
using sdpApi1.SDPK1;
using sdpApi1.Stubs;
using SdpCommunicationBridge;

namespace sdpApi1.Example
{
    /// <summary>
    /// Captures samples with the ADC of an SDP-K1 board, here the stand-in board of stubs/, which
    /// answers with the samples given on the command line.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <sampleRate> <channel> <sample> [<sample> ...]");
                return 2;
            }
            // The library reports invalid settings through Trace instead of throwing.
            Trace.Listeners.Add(new ConsoleTraceListener());

            ushort[] samples = args.Skip(2).Select(ushort.Parse).ToArray();
            byte[] sampleBytes = new byte[samples.Length * 2];
            for (int i = 0; i < samples.Length; i++)
            {
                BinaryPrimitives.WriteUInt16LittleEndian(sampleBytes.AsSpan(i * 2), samples[i]);
            }
            BoardStandIn board = new BoardStandIn();
            board.queue(sampleBytes);

            SDPK1Device device = new SDPK1Device("K1-example", board);
            IAdc adc = device.newAdc(SdpConnector.Arduino, uint.Parse(args[0]), byte.Parse(args[1]));
            ushort[] readData;
            adc.doAdcCapture(samples.Length, out readData);

            byte[] received = board.received;
            uint[] words = Enumerable.Range(0, received.Length / 4)
                .Select(i => BinaryPrimitives.ReadUInt32LittleEndian(received.AsSpan(i * 4))).ToArray();
            Console.WriteLine("board received: 0x{0:X8} {1}", words[0], string.Join(" ", words.Skip(1)));
            Console.WriteLine("samples read back: " + string.Join(" ", readData));

            showLicence("Arduino GPIO", () => device.newArduinoGpio(SdpConnector.Arduino));
            showLicence("QSPI", () => device.newQspi(SdpConnector.uLinkA, SpiSel.selA, 8, false, false, 1000000, 0));

            OutClass result = new OutClass();
            result.functionName = "doAdcCapture";
            result.connected = true;
            result.readData = readData.Select(s => (uint)s).ToArray();
            Console.WriteLine("functionName: " + result.functionName);
            Console.WriteLine("connected: " + result.connected);
            Console.WriteLine("readData: " + string.Join(" ", result.readData));
            return 0;
        }

        static void showLicence(string peripheral, Func<object> create)
        {
            try
            {
                create();
                Console.WriteLine(peripheral + ": licensed");
            }
            catch (TypeInitializationException ex)
            {
                Console.WriteLine(peripheral + ": " + ex.InnerException.GetType().Name + ": " + ex.InnerException.Message);
            }
        }
    }
}
