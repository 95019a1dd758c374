using System;
using System.Linq;


namespace sdpApi1.Enum
{
    #region Enums
    /// <summary>
    /// Specifies the type of FPGA programming to perform.
    /// </summary>
    public enum FPGAProgMode
    {
        AlteraPassiveSerial = 0,
        XilinxSlaveSerial = 1,
        XilinxV6SSMap =2
    };

    /// <summary>
    /// Specifies the file type for the FPGA configuration image.
    /// </summary>
    public enum FPGAFileType
    {
        IntelHex = 0,
        Binary = 1,
    };

    /// <summary>
    /// Specifies the level of fatal errors coming from within the API.
    /// </summary>
    [Flags]
    public enum ExceptionVerbosity
    {
        Warnings = 1,
        APIErrors = 2,
        DriverErrors = 4,
        AllErrors = Warnings | APIErrors | DriverErrors
    };


    /// <summary>
    /// Used to indicate if the loaded EEPROM configuration data is considered
    /// compatible with the board it was loaded on.
    /// </summary>
    public enum SDPCompatibility
    {
        /// <summary>
        /// The values 0, 1 and 2 are fixed so they stay stable for callers.
        /// </summary>
        Verified = 0,   //!< The loaded EEPROM data was verified as compatible with this board type.
        Unverified = 1, //!< The validity of the EEPROM data could not be determined.
        Incompatible = 2//!< The loaded EEPROM data was NOT compatible with this board type.
    };

    enum I2C_ERROR
    {
        /// <summary>
        /// Later members take the next values, 1 and 2.
        /// </summary>
        TWI_ERROR_OK = 0,         //!< Operation Ok  
        TWI_ERROR_ADDR_NACK,      //!< Invalid Address or no response from a device being accessed.
        TWI_ERROR_DATA_NACK,      //!< Data not acknowledged from device being accessed.
    };

    enum SDPCompatFields
    {
        VerifiedSDP = 0,
	VerifiedSDPUsrCode=1,
        BlacklistSDP = 2,
        Signature = 3
    };

    #endregion

    #region Exceptions

    /// <summary>
    /// Error codes used by this API for APIErrors
    /// </summary>
    public enum SdpApiErr
    {
        /// <summary>
        /// API errors start at 100000, warnings at 110000 and I2C errors at 120000, so the range
        /// shows the category.
        /// </summary>
        GeneralError = 100000,
        GeneralFatalError = 100001,
        UserCommandOutOfRange = 100002,
        TooManyParameters = 100003,
        StreamNotStarted = 100004,
        StreamTimeout = 100005,
        UnknownStreamError = 100006,
        OtpPageOutOfRange = 100007,
        OtpInitCodeOutOfRange = 100008,
        OtpBoardTypeOutOfRange = 100009,
        OtpHWRevOutOfRange = 100010,
        OtpIncorrectInitCode = 100011,
        EepromParseError = 100012,
        InvalidBoardDescError = 100013,
        InvalidBoardDescLengthError = 100014,
        InvalidCompatDescError = 100015,
        InvalidWaitOperation = 100016,
        ErrorInSDPWaitHandler = 100017,
        IncompatibleConfigType = 100018,
        UnexpectedSecondaryDevices = 100019,
        ErrorWhileConnecting = 100020,
        DeviceNotConnected = 100021,
        FunctionNotImplemented = 100022,
        FunctionNotSupported = 100023,
        FmcVadjDacUnresponsive = 100024,
        FmcVadjCouldNotSetValue = 100025,
        FMCVadjNotSet = 100026,
        InvalidConnector = 100027,

        /// <summary>
        /// Codes from 101000 form a separate block within the API errors.
        /// </summary>
        SdpsOpcodeStoreFull = 101000,
        SdpsUnsupportedBusFreq = 101001,
        SdpsIncorrectProcessorSpeed = 101002,
        SdpsIncorrectDelayType = 101003,
        SdpsSPIChipSelectNotAvailable = 101004,
        SdpsSPIIllegalWordSize = 101005,
        SdpsSPICalcDurationNotPossible = 101006
    };

    public enum SdpApiWarn
    {
        IDNotSpecified = 110000,
        IfaceNotSupported = 110001,
        NonFatalFunctionNotSupported = 110002,
        OneControllerOnlyNeeded = 110003,
        OperationCancelledByUser = 110004,
        NoConnectionMade = 110005,
        PSAUseOnlyAccessError = 110006,
        ManufactureUseOnlyError = 110007,
        TransferDataTooLarge = 110008
    };

    public enum SdpI2cErr
    {
        /// <summary>
        /// Success is the base of the I2C range, with the two NACK codes at 120001 and 120002.
        /// </summary>
        SdpI2cSuccess = 120000,
        SdpI2cSlaveAddressNack = 120001,
        SdpI2cDataNack = 120002
    };
    #endregion
}
