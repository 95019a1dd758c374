using System;
using System.Buffers.Binary;
using System.ComponentModel;
using sdpApi1.Enum;
using sdpApi1.Peripherals;
using sdpApi1.SDPK1;
using sdpApi1.Stubs;
using Xunit;

namespace sdpApi1.Tests
{
    public class SDPK1DeviceTests
    {
        readonly BoardStandIn board = new BoardStandIn();
        readonly SDPK1Device device;

        public SDPK1DeviceTests()
        {
            device = new SDPK1Device("K1-test", board);
        }

        [Fact]
        public void Adc_capture_sends_the_header_and_decodes_the_samples()
        {
            board.queue(new byte[] { 1, 0, 2, 0, 0xFF, 0x0F });
            IAdc adc = device.newAdc(SdpConnector.Arduino, 100000, 3);

            ushort[] readData;
            Assert.Equal(0, adc.doAdcCapture(3, out readData));

            Assert.Equal(new ushort[] { 1, 2, 4095 }, readData);
            uint[] header = new uint[7];
            for (int i = 0; i < header.Length; i++)
            {
                header[i] = BinaryPrimitives.ReadUInt32LittleEndian(board.received.AsSpan(i * 4));
            }
            Assert.Equal(new uint[] { 0xCA000B01, 0, 6, 3, 100000, 3, (uint)Endian.LittleEndian }, header);
        }

        [Fact]
        public void Adc_sample_rate_outside_1_to_1500000_is_reported_and_the_old_rate_kept()
        {
            IAdc adc = device.newAdc(SdpConnector.Arduino, 1000, 0);
            using (TraceRecorder trace = new TraceRecorder())
            {
                adc.sampleRate = 0;
                Assert.Contains("K1-test: SDPERROR 100000: Invalid ADC sample rate: 0", trace.Text);
                adc.sampleRate = 1500001;
                Assert.Contains("SDPERROR 100000: Invalid ADC sample rate: 1500001", trace.Text);
                Assert.Equal(1000u, adc.sampleRate);
            }

            adc.sampleRate = 1;
            Assert.Equal(1u, adc.sampleRate);
            adc.sampleRate = 1500000;
            Assert.Equal(1500000u, adc.sampleRate);
        }

        [Fact]
        public void Adc_channel_above_63_is_reported_and_the_old_channel_kept()
        {
            IAdc adc = device.newAdc(SdpConnector.Arduino, 1000, 5);
            using (TraceRecorder trace = new TraceRecorder())
            {
                adc.channel = 64;
                Assert.Contains("SDPERROR 100000: Invalid ADC channel: 64", trace.Text);
                Assert.Equal(5, adc.channel);
            }

            adc.channel = 63;
            Assert.Equal(63, adc.channel);
        }

        [Fact]
        public void Adc_connector_other_than_Arduino_is_reported_and_the_old_connector_kept()
        {
            IAdc adc = device.newAdc(SdpConnector.Arduino, 1000, 0);
            using (TraceRecorder trace = new TraceRecorder())
            {
                adc.connector = SdpConnector.connectorA;
                Assert.Contains("SDPERROR 100000: Invalid ADC connector.", trace.Text);
                Assert.Equal(SdpConnector.Arduino, adc.connector);
            }
        }

        [Fact]
        public void Arduino_gpio_and_qspi_are_refused_by_the_licence_check()
        {
            TypeInitializationException gpio = Assert.Throws<TypeInitializationException>(
                () => device.newArduinoGpio(SdpConnector.Arduino));
            Assert.IsType<LicenseException>(gpio.InnerException);

            TypeInitializationException qspi = Assert.Throws<TypeInitializationException>(
                () => device.newQspi(SdpConnector.uLinkA, SpiSel.selA, 8, false, false, 1000000, 0));
            Assert.IsType<LicenseException>(qspi.InnerException);
        }
    }
}
