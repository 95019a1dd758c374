/*
 * Holds one UART setup (connector, data and stop bits, parity, baud rate, handshaking, transfer
 * mode) and runs byte transfers through the UART owned by an SdpBase. Each transfer first pushes
 * this object's settings into sdp_.UART with CopyConfig, then hands the write, read or write-read
 * to it, so settings apply per call. The connector is checked against the controller type before
 * it is stored. LoadConfig and SaveConfig return true without touching the XML.
 */
namespace sdpApi1
{
    using System.Xml;

    internal class Uart
    {
        /// <summary>
        /// Supplies the UART that does the transfers, plus the device id and controller type used
        /// by SetConnector. The parameterless constructor leaves it null, and both transfers and
        /// SetConnector dereference it.
        /// </summary>
        protected SdpBase sdp_;
        protected SdpConnector connector_;
        protected int databits_ = 8;
        protected int stopbits_ = 1;
        /// <summary>
        /// Odd parity is preselected, but useparity_ defaults to false, so frames start as 8 data
        /// bits, 1 stop bit, no parity, at 57600 baud.
        /// </summary>
        protected bool oddparity_ = true;
        protected bool useparity_;
        protected bool enablelineevents_;
        protected uint baudrate_ = 57600;
        protected bool usehandshaking_;
        protected bool activehighhandshake_;
        protected bool handshakethresholdhigh_ = true;
        protected int transfermode_;

        internal 
        Uart()
        {
        }

        public
        Uart(SdpBase sdp, SdpConnector connector)
        {
            sdp_ = sdp;
            // Goes through the property so SetConnector validation runs. It must follow the sdp_
            // assignment because SetConnector reads sdp_. A rejected connector leaves connector_
            // at its default.
            this.connector = connector;
        }

        public virtual int writeU8(byte[] writeData)
        {
            // Copying first makes sdp_.UART use this instance's settings, overwriting whatever
            // another Uart sharing the same SdpBase left there.
            sdp_.UART.CopyConfig(this);
            return sdp_.UART.writeU8(writeData);
        }

        public virtual int writeReadU8(byte[] writeData, int readLength, out byte[] readData)
        {
            // The same copy-then-delegate step as writeU8. The readLength and readData values pass
            // straight through.
            sdp_.UART.CopyConfig(this);
            return sdp_.UART.writeReadU8(writeData, readLength, out readData);
        }

        public virtual int readU8(int readLength, out byte[] readData)
        {
            sdp_.UART.CopyConfig(this);
            return sdp_.UART.readU8(readLength, out readData);
        }

        public virtual SdpConnector connector
        {
            get {
                return connector_;
            }
            set {
                SetConnector(value);
            }
        } 
        public virtual int DataBits
        {
                get {
                    return databits_;
                }
                set {
                    databits_ = value;
                }
        } 
        public virtual int StopBits
        {
                get {
                    return stopbits_;
                }
                set {
                    stopbits_ = value;
                }
        } 
        public virtual bool OddParity
        {
                get {
                    return oddparity_;
                }
                set {
                    oddparity_ = value;
                }
        } 
        public virtual bool UseParity
        {
                get {
                    return useparity_;
                }
                set {
                    useparity_ = value;
                }
        } 
        internal virtual bool EnableLineEvents
        {
                get {
                    return enablelineevents_;
                }
                set {
                    enablelineevents_ = value;
                }
        } 
        public virtual uint BaudRate
        {
                get {
                    return baudrate_;
                }
                set {
                    baudrate_ = value;
                }
        } 
        internal virtual bool UseHandshaking
        {
                get {
                    return usehandshaking_;
                }
                set {
                    usehandshaking_ = value;
                }
        } 
        internal virtual bool ActiveHighHandshake
        {
                get {
                    return activehighhandshake_;
                }
                set {
                    activehighhandshake_ = value;
                }
        } 
        internal virtual bool HandshakeThresholdHigh
        {
                get {
                    return handshakethresholdhigh_;
                }
                set {
                    handshakethresholdhigh_ = value;
                }
        } 
        protected virtual int TransferMode
        {
                get {
                    return transfermode_;
                }
                set {
                    transfermode_ = value;
                }
        }
        
        internal 
        void SetConnector(SdpConnector c)
        {
            // Only connectorIDC and connectorB pass. Anything else is reported through
            // SDPExCatcher. If reportError returns, the method exits and the previous connector
            // stays.
            if (c != SdpConnector.connectorIDC &&
                c != SdpConnector.connectorB)
            {
                 SDPExCatcher.reportError(sdp_.uniqueDeviceId, SdpApiErr.InvalidConnector, "The connector is not valid for this object");
                return;
            }
            // Connector B is further limited to SDPB, SDPB64 and CustomSDP controllers. For
            // example, connectorB on any other controller type is reported and not stored.
            if (c == SdpConnector.connectorB
                        && sdp_.ControllerType != SdpControllerType.SDPB
                        && sdp_.ControllerType != SdpControllerType.SDPB64
                        && sdp_.ControllerType != SdpControllerType.CustomSDP)
            {
                 SDPExCatcher.reportError(sdp_.uniqueDeviceId, SdpApiErr.InvalidConnector, "The connector is not valid for this object");
                return;
            }

            connector_ = c;
        }

        internal	
        virtual bool LoadConfig(XmlDocument xmlConfig, XmlElement xmlElem)
        {
            return true;
        }

        internal	
        virtual bool SaveConfig(XmlDocument xmlConfig, XmlElement xmlElem)
        {
            return true;
        }

        internal	
        virtual void  CopyConfig(object toCopyFrom)
        {
            // The as-cast sends both null and non-Uart arguments to SdpApiErrEx with
            // IncompatibleConfigType. Instances of types derived from Uart are accepted.
            if ((toCopyFrom as Uart) == null) {
			    throw new SdpApiErrEx(SdpApiErr.IncompatibleConfigType, "incompatible config item type!!");
            }
            Uart s = (Uart)toCopyFrom;
            // This writes connector_ directly, so SetConnector's checks are skipped here. sdp_ is
            // not copied, so the target keeps its own device.
            this.connector_ = s.connector_;
            this.databits_ = s.databits_;
            this.stopbits_ = s.stopbits_;
            this.oddparity_ = s.oddparity_;
            this.useparity_ = s.useparity_;
            this.enablelineevents_ = s.enablelineevents_;
            this.baudrate_ = s.baudrate_;
            this.usehandshaking_ = s.usehandshaking_;
            this.activehighhandshake_ = s.activehighhandshake_;
            this.handshakethresholdhigh_ = s.handshakethresholdhigh_;
            this.transfermode_ = s.transfermode_;
        }
    }
}
