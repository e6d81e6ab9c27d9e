using System;



using System.Security.Cryptography;

using System.Runtime.InteropServices;


using System.Linq;


using System.Windows.Forms;

using System.Drawing;



/// <summary>
/// Holds the protocol constants, the settings databases and the production setting that the
/// bootloader and the configuration jobs read from and write to the driver.
/// </summary>
public class DataParserClass

    {

    ///////Internal Use Definitions

    ///These are used to call out specific byte locations and payload locations.

    ///They are not supposed to be changed!



    //Communication Protocol Version

    public const ushort DataParserVersion_ThisSoftware = 2; //This is the data parser version of this software!!



    //USB Image Data Base

    public const int DataBaseMaxEntries = 100; //For all databases (LoadableUpdates, BlowerParam)



    //4kFlash Definitions

    public const byte DEF_FLASH4K_OFFSET_PINMAPPING_FIX1 = 0x00;

    /// <summary>
    /// The 4k flash offsets are section indices, not byte addresses, and each one selects which
    /// block of the 4k flash image a read or write targets.
    /// </summary>
    public const byte DEF_FLASH4K_OFFSET_PINMAPPING_FIX2 = 0x01;

    public const byte DEF_FLASH4K_OFFSET_PINMAPPING_OPTION12 = 0x02;

    public const byte DEF_FLASH4K_OFFSET_PINMAPPING_OPTION34 = 0x03;

    public const byte DEF_FLASH4K_OFFSET_PINMAPPING_OPTION56 = 0x04;

    public const byte DEF_FLASH4K_OFFSET_PINMAPPING_OPTION78 = 0x05;

    public const byte DEF_FLASH4K_OFFSET_PRODUCTNAME = 0x08;

    public const byte DEF_FLASH4K_OFFSET_NOTE1 = 0x09;

    public const byte DEF_FLASH4K_OFFSET_NOTE2 = 0x0A;

    public const byte DEF_FLASH4K_OFFSET_DRIVERINFO1 = 0x0B;

    public const byte DEF_FLASH4K_OFFSET_DRIVERINFO2 = 0x0C;

    public const byte DEF_FLASH4K_OFFSET_DRIVERINFO3 = 0x0D;

    public const byte DEF_FLASH4K_OFFSET_USEREDITABLE = 0x30;

    public const byte DEF_FLASH4K_OFFSET_IO = 0x31;

    public const byte DEF_FLASH4K_OFFSET_SPEEDRAMP1 = 0x32;

    public const byte DEF_FLASH4K_OFFSET_SPEEDRAMP2 = 0x33;

    public const byte DEF_FLASH4K_OFFSET_BLOWER_PARAM1 = 0x35;

    public const byte DEF_FLASH4K_OFFSET_BLOWER_PARAM2 = 0x36;

    /// <summary>
    /// The read and write flags sit in the top two bits (0x80 and 0xC0), so they can be ORed with
    /// an offset up to 0x3F without overlapping it.
    /// </summary>
    public const byte DEF_FLASH4K_READ = 0x80;

    public const byte DEF_FLASH4K_WRITE = 0xC0;



    //Communication Protocol Definitions

    public const byte DEF_COM_ReceiveFirstDataPayloadByte = 1; //That does not include the first and second received byte (transmitter and length byte)

    /// <summary>
    /// Payload indexing starts at 1 because byte 0 of a report carries the index command, so 0 must
    /// not be used for payload data.
    /// </summary>
    public const byte DEF_COM_SendFirstDataPayloadByte = 1; //That does not include the first send byte(receiver and send length byte)



    //Byte 1 --> Index

    //All in all there are just a few index commands. The set speed command is integrated into the first index command!

    public const byte DEF_COM_IndexDoNothing = 0x00;

    /// <summary>
    /// Index commands 0x01 to 0x04 are understood by every firmware, so they are the ones that are
    /// safe to send before the firmware version is known.
    /// </summary>
    public const byte DEF_COM_IndexMainRequest = 0x01; //All Firmware versions will react to this!

    public const byte DEF_COM_IndexMainSend = 0x02; //All Firmware versions will react to this!

    public const byte DEF_COM_IndexLiveData1Request = 0x03; //All Firmware versions will understand this!

    public const byte DEF_COM_IndexLiveData2Request = 0x04; //All Firmware versions will understand this!

    public const byte DEF_COM_IndexHighSamplingMeasurementRequest = 0x1E; //All Firmware versions will understand this!



    public const byte DEF_COM_IndexDevelopment = 0x5A; //All Firmware versions will understand this!

    public const byte DEF_COM_IndexDevelopmentRequest = 0x5B; //All Firmware versions will understand this!



    public const byte DEF_COM_Bootloader_StartCommand = 0x78;



    /// <summary>
    /// Send this index only to firmware 101 or newer; older firmware does not know it.
    /// </summary>
    public const byte DEF_COM_SpecialTasks = 0x7F; //This is only known from Firmware version 101 and above!

    //All available commands

    public const uint DEF_COM_SpecialTasks_ResetAllWarnings = 0x01;  //Bit 0

    public const uint DEF_COM_SpecialTasks_ResetAllErrors = 0x02;  //Bit 1

    /// <summary>
    /// Bits 16 and 17 are set and clear requests for the same write permission, so they must never
    /// be set together in one special-task word.
    /// </summary>
    public const uint DEF_COM_SpecialTasks_4kRAM_WriteDisable = 0x00010000; //Bit 16 --> Default

    public const uint DEF_COM_SpecialTasks_4kRAM_WriteEnable = 0x00020000; //Bit 17

    public const uint DEF_COM_SpecialTasks_Save4kRAM = 0x00040000;  //Bit 18

    public const uint DEF_COM_SpecialTasks_Save4kRAM_Production = 0x00080000;  //Bit 19

    /// <summary>
    /// Bits 20 and 21 are also a set and clear pair for bootload mode and are mutually exclusive in
    /// the same way.
    /// </summary>
    public const uint DEF_COM_SpecialTasks_BootloadModeSet = 0x00100000;  //Bit 20

    public const uint DEF_COM_SpecialTasks_BootloadModeClear = 0x00200000;  //Bit 21

    public const uint DEF_COM_SpecialTasks_HighSamplingMeasurement = 0x00400000;  //Bit 22

    /// <summary>
    /// Bit 31 resets the driver, so it should be sent on its own and not combined with a save
    /// request.
    /// </summary>
    public const uint DEF_COM_SpecialTasks_ResetSystem = 0x80000000;  //Bit 31



    /// <summary>
    /// Holds the special-task bitmask built from the DEF_COM_SpecialTasks flags above.
    /// </summary>
    public uint Device_SpecialTasks;

    public ushort Device_HighSamplingTime_ms; //Sampling Time in ms

    public ushort Device_HighSamplingSources; //Selection Bit



    //Bit 8 --> is not needed because this motor setting is always set!



    public byte SetSpeedUserSource; //Available options: See "DEF_COM_SetSpeedUserSource_XYZ"

    /// <summary>
    /// Used only when SetSpeedUserSource is ManualRun.
    /// </summary>
    public uint SetSpeedUserManualValue;

    /// <summary>
    /// Used only when SetSpeedUserSource is ExternalAnalogInput.
    /// </summary>
    public double SetSpeedUserExternalAnalogInputValue;



    //Byte 3 --> Set-Speed Source

    public const byte DEF_COM_SetSpeedUserSource_Voltage = 0x01;  //Default

    public const byte DEF_COM_SetSpeedUserSource_PWM = 0x02;

    public const byte DEF_COM_SetSpeedUserSource_ManualRun = 0x03;

    public const byte DEF_COM_SetSpeedUserSource_ManualStop = 0x04;

    public const byte DEF_COM_SetSpeedUserSource_SpeedRampRun = 0x05;

    public const byte DEF_COM_SetSpeedUserSource_SpeedRampPause = 0x06;

    public const byte DEF_COM_SetSpeedUserSource_ExternalAnalogInput = 0x07; //PWM 800Hz via external A/D converter





    ///COLUMN: SYSTEM_STATUS; BIT: 0 --> Error 800

    //Errors

    public const uint DEF_SYSTEMSTATE_FLASH_CRC_OR_PINMAP_ERROR = 0x00000001;

    /// <summary>
    /// Bits 0 and 1 are error flags, while the state flags start at 0x10, so an error and a state
    /// can be tested independently in the same word.
    /// </summary>
    public const uint DEF_SYSTEMSTATE_FLASH_VERSION_ERROR = 0x00000002;



    //Status --> Driver State Machine

    public const uint DEF_SYSTEMSTATE_CORE_INITIALIZED = 0x00000010;

    public const uint DEF_SYSTEMSTATE_PERIPH_INITIALIZED = 0x00000020;



    public const uint DEF_SYSTEMSTATE_SYSTEM_READY = 0x00000100;

    public const uint DEF_SYSTEMSTATE_ERROR = 0x00000200;



    /// <summary>
    /// Bit 15 marks that the device is running the bootloader rather than the application firmware.
    /// </summary>
    public const uint DEF_SYSTEMSTATE_BOOTLOADER = 0x00008000;



    ///COLUMN: MOTION_CONTROL_STATE

    //Status --> Internal

    public const uint DEF_STATE_MotionControl_Reset = 0x00000001;

    /// <summary>
    /// Motion-control states are one-hot bits, so a state can be tested with a mask; the next value
    /// after StoppingFreewheeling (0x20) jumps to 0x80 for Error.
    /// </summary>
    public const uint DEF_STATE_MotionControl_Idle = 0x00000002;

    public const uint DEF_STATE_MotionControl_Aligning = 0x00000004;

    public const uint DEF_STATE_MotionControl_StartupCommutation = 0x00000008;

    public const uint DEF_STATE_MotionControl_ControlledCommutation = 0x00000010;



    //Stopping

    public const uint DEF_STATE_MotionControl_StoppingFreewheeling = 0x00000020;

    public const uint DEF_STATE_MotionControl_StoppingError = 0x00000040;

    public const uint DEF_STATE_MotionControl_StoppingControlled = 0x00000100;

    public const uint DEF_STATE_MotionControl_StoppingPhaseShorted = 0x00000200;



    //Error

    public const uint DEF_STATE_MotionControl_Error = 0x00000080;

    /// <summary>
    /// StartupDelay (0x800) is defined out of the bit order of the stopping states.
    /// </summary>
    public const uint DEF_STATE_MotionControl_StartupDelay = 0x00000800;



    //Boot loader mode

    public const uint DEF_STATE_MotionControl_BootloadMode = 0x0000FFFF;



    //////PINMAPPING FIX HW = NAMES

    public static string[] PinMappingNamesFixedHW_Array = { "ResetBlowerWarning", "ResetBlowerError", "BreakSpeed", "SetDirectionCCW", "STO1", "STO2", "DigOut1", "DigOut2", "Tacho", "SystemBusy", "RS485_TxEnable", "Status LED",
                                                                "NotUsed", "NotUsed", "NotUsed", "NotUsed", "NotUsed" };



    //FOR "FUNCTION" ONLY ... "FUNCTION" is always places in MSB (Upper 8 Bits)



    public static string[] PinMappingNamesOptions_Array = { "Function HW NotAssigned", "Function Tacho", "Function STO", "Function BreakSpeed", "Function Status LED", "Function TxEnable", "Function DigIN1", "Function DigIN2", "Function DigIN3",

        "Function DigOut1", "Function DigOut2", "Function SetDirCCW", "Function SetDirCW", "Function ResetError", "Function ResetWarning",

        "NotAssigned", "Tacho", "STO", "BreakSpeed", "Status LED", "TxEnable", "DigIN1", "DigIN2", "DigIN3",

        "DigOut1approx", "DigOut1ref", "DigOut2", "SetDirCCW", "SetDirCW", "ResetError", "ResetWarning", "ResetBlowerWarning", "ResetBlowerError" };



    ///Warning, Error & Driver

    public string[] Warning_RegisterUserFeedback_Array = { "Overcurrent", "Undervoltage", "Overvoltage", "Undertemperature", "Overtemperature", "FETs cold hot", "Communication Timeout", "NTC Driver Lost", "NTC Blower Lost",

        "Motor Stalled", "Phase U Short", "Phase V Short", "Phase W Short", "Emergency Input Event (STO)", "Pin Mapping Sum Check Wrong",

        "Temperature fan ON (Custom)", "Temperature Fan OFF (Custom)", "Motor will sequentially start again with next start-up routine soon!", "Motor Phase disconnected?", "I2t Limitation ON", "I2t Motor Warning", "External Input Set Speed Out Of Range"};

    /// <summary>
    /// Entry n names bit n of Error_RegisterUserFeedback, so entries must not be reordered or
    /// removed.
    /// </summary>
    public string[] Error_RegisterUserFeedback_Array = { "Motor Phase Disconnected", "Overcurrent", "Undercurrent", "Overvotlage",  "Undervoltage", "Overtemperature", "Undertemperature", "Backup Supply Voltage Low", "FAN Error", "Wrong HW&FW Version",

        "Motor Stalled", "Wrong rotation direction and no tacho!", "Shaft is still rotating during startup!", "Speed unstable during controlled commutation!", "Motor Phase wrong disconnected", "Motor Task Timing Problem",

    "Temperature fan ON (Custom)", "Temperature Fan OFF (Custom)", "Emergency Input Event (STO)", "Brake Input Wrong Timing", "I2t Motor Warning", "I2t Error", "NSCommError", "SW Restart", "Motor Phases Disconnected"};



    /// <summary>
    /// There are 64 entries, one for each bit of the ulong SysTickOptions.
    /// </summary>
    public string[] Driver_SysTickOptions_Array = { "- (0)", "16s error", "-", "-", "-", "-", "-", "-",

                                               "-", "1.5s error", "-", "-", "-", "-", "-", "-",
                                      
                                                  "-", "-", "-", "-", "-", "-", "-", "-",
                                      
                                                  "-", "-", "-", "-", "-", "-", "-", "-",
                                      
                                                  "-", "-", "-", "-", "-", "-", "-", "-",
                                      
                                                  "-", "-", "-", "-", "-", "-", "-", "-",
                                      
                                                  "-", "-", "-", "-", "-", "-", "-", "-",
                                      
                                                  "-", "-", "-", "-", "-", "-", "-", "-"};



    /// <summary>
    /// There are 44 entries, which is more than the 32 bits of the uint
    /// OperationAndFunctionOptions.
    /// </summary>
    public string[] Driver_OpationAndFunctionOptions_Array = { "SetSpeedSel: Voltage", "SetSpeedSel: PWM", "-",  "-", "-", "-", "-", "-",



                                                               "-", "-", "-", "-", "-", "-", "-", "-",



                                                               "-", "LatchError", "-", "-", "-", "-", "-", "-",



                                                               "-", "-", "-", "-", "-", "-", "-", "NTCErrorImmediateStop",



                                                               "SensorCalUseProdLine", "SensorCalUseUsercorrection", "SensorCalDisableTimeoutError", "ReverseDirection",



                                                               "FanIsOff: cannotCool", "-", "-", "-", "UseOverridedBlowerTemperature","SetSpeed==PWM==FullDuty","PowerOn:ManualRun", "PowerOn:ManualStop"};

    public ProductionSettingStruct ProductionSettingElement;



    /// <summary>
    /// A blower entry held in flash; fields grouped under a USB version label exist only from that
    /// data-parser version onward.
    /// </summary>
    public struct BlowerParamDataStruct


        {

        //First of all this is a special only flash and calc memory!



        //General Parameters

        public string Name; //ShortName

        //EEPROM


            public uint MaxRPM;  //Note: upper value is limited to 65535 until v120 and limited to 120'000 from v120 and above!

        /// <summary>
        /// MinRPM is a ushort, so it is capped at 65535, even though MaxRPM is a uint.
        /// </summary>
        public ushort MinRPM;

        public byte NumberOfPolePairs;



        //USB Version 0.10  --> Limits

            public double SupplyVoltageMinWarning; //V

        public double SupplyVoltageMaxWarning; //V


            public double TemperatureMinError; //°C

        /// <summary>
        /// The temperatures are expected in rising order: MinError, then MinWarning, then
        /// MaxWarning, then MaxError.
        /// </summary>
        public double TemperatureMinWarning;

        public double TemperatureMaxWarning;

        public double TemperatureMaxError;

        /// <summary>
        /// CoolingFanOn is expected above CoolingFanOff, which gives the fan a hysteresis band.
        /// </summary>
        public double TemperatureCoolingFanOn;

        public double TemperatureCoolingFanOff;



        public ushort NTC_R25;  //In Ohm

        /// <summary>
        /// Beta is given in Kelvin; R25 is the NTC resistance at 25 °C.
        /// </summary>
        public ushort NTC_Beta;  //In Kelvin

        public ushort NTC_RPullup;  //In Ohm



        public double I2t_CurrentNominal;  //A

        public double I2t_CurrentMax;  //A

        public double I2t_CurrentMaxDuration_sec;



        //USB Version 0.11

        public double PID_KP_Speed;

        public double PID_KI_Speed;

        public double PID_KD_Speed;

        public double PID_KP_Current;

        public double PID_KI_Current;

        public double PID_KD_Current;



        public ushort AccelerationLimit;

        public ushort DecelerationLimit;



        public uint LeadAngleS1;

        public uint LeadAngleS2;

        public double LeadAngleA1;

        public double LeadAngleA2;

        //USB Version 0.12

        public bool DirectionInverted;



        public byte HallEffectSensors;    //Real[0] | Virtual[1]



        public byte StoppingOption;  //Only available from EV111 and above



        /// <summary>
        /// This array starts as null; it must be allocated before use.
        /// </summary>
        public ushort[] SUP; //SUP_ClockWise


        }



    /// <summary>
    /// Holds the driver's hardware data, read from the device and compared against the database
    /// entry.
    /// </summary>
    public struct DriverInfoStruct
        {

        //This struct stores only Hardware Parameters (Shunt, Input Voltages, ...)! NOT MOTOR OR PRODUCTION SPECIFIC SETTINGS!



        ///FLASH PARAMETERS START ///

        //Flash Copy Begin -->

        //Driver Information (Flash: 256Byte)

        public string ProductShortName; //Chosen from Database (will be stored in FLASH)



        //Unique Serial-Number, Hardware- (for internal use), Firmware- and Data-Parser-Version

        ///Serialnumber read only

        public ushort SerialNumberPart1;

        /// <summary>
        /// The serial number is split into 16, 32 and 16 bit parts, so it is 64 bits in total and
        /// each part must be compared separately.
        /// </summary>
        public uint SerialNumberPart2;

        public ushort SerialNumberPart3;

        public ushort HardwareVersion;

        /// <summary>
        /// One ushort is split into FWVersion1, FWVersion2 and FWVersion3 for display.
        /// </summary>
        public ushort FirmwareVersion; //Convert to [v1.v2.v3]

        public byte FirmwareSubtype;//Custom FW (0) or Dalverio USB Stepper (1)

        public byte FirmwareSubtypeVersion;



        //Device status register --> Need for plausibility check operating state

        public ushort SystemState;

        /// <summary>
        /// SystemState and MotionControlState are checked against the DEF_SYSTEMSTATE and DEF_STATE
        /// masks.
        /// </summary>
        public ushort MotionControlState;

        public byte SetSpeedUserSelectedSource;

        public ushort Dummy16bit;



        public ushort DataParserVersion_4kFlash;

        /// <summary>
        /// Compared against DataParserVersion_ThisSoftware to decide which fields the firmware
        /// exchanges.
        /// </summary>
        public ushort DataParserVersion_Firmware;



        public ushort ProductionDateYear;

        public ushort ProductionDateMonth;

        public ushort ProductionDateDay;



        public ushort AssemblerInfoA1;

        public ushort AssemblerInfoA2;

        public ushort AssemblerInfoB1;

        public ushort AssemblerInfoB2;



        public ushort NumberOfDeviceInfoChanges; //That'S a very useful information!

        public ushort LastDeviceInfoChangeDateYear;

        public ushort LastDeviceInfoChangeDateMonth;

        public ushort LastDeviceInfoChangeDateDay;



        //USB Version 0.12

        public byte ShowNotes; //Don't show (0), show in bootloader (1)



        //Notes are written in Flash!

        public string DriverNote1;

        public string DriverNote2;

        //Auxiliary non-Flash entry

        public string DataBaseEntryName;

        public string ProductName; //This was shown On Demand via "MC" and gets eventually replaced by "DataBaseEntryName"



        //HW Settings and Parameters (EEPROM)

        public ushort USB_PID; //EEPROM gets 0x22 and USB_VID = Fix (0x04D8) but PID is dynamic and can be read from Stepper via "MC"

        /// <summary>
        /// One bit per entry in Driver_SysTickOptions_Array.
        /// </summary>
        public ulong SysTickOptions; //Warning Error Reset Checks



        //HW Settings and Parameters (EEPROM and Flash (not editable by user))

        public ushort FlashAndEEPROMOptions;        //FetCsWuwStatusLedOff; SensorLessOff; ExternalStorageUseFlashSWversion; FlashUseSectorErase; ReadSupplyVoltageFromADC; 0x40-->ExternalSettingsOff;

        public uint OperationAndFunctionOptions;    //Operating and Special Functions

        public uint MaxRPM;

        public byte PowerOnSelectedSource;

        public uint PowerOnSetSpeedManualValue;

        public ushort PowerOnExecutionDelayMs;

        public bool UseOverrideTemperature;



        public byte RS485BaudrateOption;



        //Communication check... read this data from register and set it also in HMI for correct timeout handling

        public byte CommunicationFailDefaultOption;  //Direct value from driver

        public double CommunicationFailTimeOut;      //Must be not from driver

        public string UserCustomNote;     //256 bytes

        public byte MotorRestart_delaySec;  //0 ... 255s but for recomendation please check manual!!!
        /// <summary>
        /// A value of 0 disables restarts completely, not just the delay.
        /// </summary>
        public byte MotorRestart_maxNrOf;   //0 ... 255 –> 0 means really no restart allowed!

        //Normal Limits (EEPROM)

        public double SupplyVoltageResetLow; //HARD-RESET if undercut without plausible reason

        public double SupplyVoltageResetHigh;

        public double SupplyVoltageMinError;

        public double SupplyVoltageMaxError;

        public double SupplyVoltageMinWarning; //V

        public double SupplyVoltageMaxWarning; //V



        //The next limits are also defined in the Blower data-base, but the user can override it individually, else the limits from data-base are used.

        //ATTENTION: The override temperature must be higher or equal!

        public double TemperatureMinError; //°C Or not supported

        /// <summary>
        /// TemperatureMaxErrorOverride must be greater than or equal to the value from the blower
        /// database.
        /// </summary>
        public double TemperatureMaxError; //°C Or not supported

        public double TemperatureMinWarning;

        public double TemperatureMaxWarning;

        public double TemperatureMaxErrorOverride; //If enabled, overrides the temperature from Blower data-base!

        public double TemperatureCoolingFanOn;

        public double TemperatureCoolingFanOff;            //Not supported from v130 anymore --> Overwritten with fixed 40°C to enable the fan again

        public bool MonitorBlowerTemperature;              ///Version 1.4.2

        public double CommunicationTimeoutForReset;



        //Blower NTC Values (given from motor specification)

        public ushort NTC_R25;  //In Ohm

        public ushort NTC_Beta;  //In Kelvin

        public ushort NTC_RPullup;  //In Ohm





        //Pulse-Width-Modulation (PWM) settings     ///IMPORTANT: PWM Not supported anymore from Firmware 108-110

        public ushort PWM_DeadTime; //Depends on MOSFET gate charge (value is given from driver firmware in ns)

        /// <summary>
        /// PWM fields have no effect on firmware 108 to 110.
        /// </summary>
        public byte PWM_FrequencySelection;  //30 or 40kHz?



        //Current limits --> Out of building for rated current... short circuit detection (trip time)

        public double I2t_CurrentNominal;  //A

        public double I2t_CurrentMax;  //A

        public double I2t_CurrentMaxDuration_s;



        //Gate driver

        public ushort SmartGateDriverValue1;

        public ushort SmartGateDriverValue2;

        public ushort SmartGateDriverValue3;

        public ushort SmartGateDriverValue4;

        public ushort SmartGateDriverValue5;



        public byte GateDriverOptions1;

        public byte GateDriverOptions2;



        //Supply Voltage and Set-Speed Voltage Offset, Factor, Shift... used for internal conversion HMI --> Driver

        public short SupplyVoltage_Offset;

        /// <summary>
        /// The raw value is converted with the offset, factor and shift, which are applied as
        /// fixed-point scaling when going from the HMI to the driver.
        /// </summary>
        public short SupplyVoltage_Factor;

        public byte SupplyVoltage_Shift;



        public short SetSpeedVoltage_Offset;

        public short SetSpeedVoltage_Factor;

        public byte SetSpeedVoltage_Shift;



        public short AnalogInputVoltage_Offset;

        public short AnalogInputVoltage_Factor;

        public byte AnalogInputVoltage_Shift;



        public short CurrentMeasurement_Offset;

        public short CurrentMeasurement_Factor;

        public byte CurrentMeasurement_Shift;



        public double MaxPeakCurrent;

        public double VoltageAnalogInputMax;

        public double VoltageSetSpeedMax;



        public ushort[] PinMappingValueArrayFix;

        /// <summary>
        /// A two-dimensional array that starts as null; its dimensions must match the option pin
        /// slots.
        /// </summary>
        public ushort[,] PinMappingValueArrayOptions;

        }



    public struct InputOutputStruct


        {

        public string Name;

        public byte SetSpeedSelection;  //Volt&Pwm,Volt,Pwm,Static



        public byte DigInputSelection;  //Disable,Stop&Go,OnOff,DirInversion,Accel&Decel



        public uint DigInSpeedLow;

        public uint DigInSpeedHigh;



        public byte TachoFGSelection;  //Disable or Always Enable

        public byte DigOut1SelectionActive;       //Defines the type of signal

        public byte DigOut1SelectionOptions;      //Defines the voltage source (Supply, External) and the number (FGx1 --> Frequency Generator x1)

        public byte DigOut2SelectionActive;       //Defines the type of signal

        public uint DigOut2SelectionErrors;       //Defines the warnings that are connected to the digital output --> Check box values!

        /// <summary>
        /// Despite the comments, which have the two swapped, Errors holds the error check-box mask
        /// and Warnings holds the warning mask.
        /// </summary>
        public uint DigOut2SelectionWarnings;     //Defines the errors that are connected to the digital output --> Check box values!



        //Break speed entries

        public ushort BreakSpeedDecelerationPerMs;



        //Speed changes... for calibration and user setting resolution

        public uint SetSpeedS1_V;

        public uint SetSpeedS2_V;

        public uint SetSpeedS1_PWM;

        /// <summary>
        /// S1 and S2 are the speeds that pair with V1/V2 and PWM1/PWM2, which define a two-point
        /// linear set-speed curve.
        /// </summary>
        public uint SetSpeedS2_PWM;

        //Set speed as Volt and PWM Value

        public double SetSpeedV1;

        public double SetSpeedV2;

        public double SetSpeedPWM1;

        public double SetSpeedPWM2;



            //Version 1.00 --> From EV120

            public double PID_KP_ExternalAnalogInput;

        public double PID_KI_ExternalAnalogInput;

        public double PID_KD_ExternalAnalogInput;

        }



    /// <summary>
    /// One production setting bundles the driver, blower, IO and ramp data with the test limits.
    /// </summary>
    public struct ProductionSettingStruct
        {

        public DriverInfoStruct Driver;

        public BlowerParamDataStruct Blower;

        public InputOutputStruct IO;

        public SpeedRampDataStruct SpeedRamp;



        public int FWVersion1;

        public int FWVersion2;

        public int FWVersion3;

        public int FWSubtype;

        public int FWSubtypeVersion;



        public uint Testing_TargetSpeed;

        public uint Testing_TargetSpeedMin;

        public uint Testing_TargetSpeedMax;

        public double Testing_TargetSpeedTimeHold;

        public double Testing_AccelerationTimeMax;

        public double Testing_DecelerationTimeMax;

        public double Testing_DecelerationTimeMin;

        public double Testing_CurrentMin;

        public double Testing_CurrentMax;

        public double Testing_SupplyVoltageMin;

        public double Testing_SupplyVoltageMax;

        public double Testing_AnalogInputVoltageMin;

        public double Testing_AnalogInputVoltageMax;

        }



    public byte[] EncryptedFirmwareArray;

    public byte[] ConfigurationArray;

    public byte[] QWTestingArray;



    public struct SpeedRampDataStruct
        {

        public string Name;

        public uint SpeedRampMaxCycles;

        //Steps (Goals in speed ramp)

        public uint[] Speed;

        /// <summary>
        /// Speed[i] is held for Duration[i] milliseconds, so both arrays must be the same length.
        /// </summary>
        public uint[] Duration; //milliseconds

        /// <summary>
        /// When Endless is set, SpeedRampMaxCycles is expected to be ignored.
        /// </summary>
        public bool Endless;

        }



    public readonly string ConfigurationFolderName;

    /// <summary>
    /// Each database holds at most DataBaseMaxEntries (100) entries.
    /// </summary>
    public DriverInfoStruct[] DriverInfoDataBase;

    public BlowerParamDataStruct[] BlowerParamDataBaseDalverio;

    public BlowerParamDataStruct[] BlowerParamDataBaseCustomer;

    public InputOutputStruct[] InputOutputParamDataBase;

    public SpeedRampDataStruct[] SpeedRampDataBase;

    private readonly string dataBaseFileName1;

    private readonly string dataBaseFileName2;

    private readonly string dataBaseFileName3;

    private readonly string dataBaseFileName4;

    private readonly string dataBaseFileName5;

    private byte[] fileDataBuffer;



    public bool ShowWarningFileNotExist;



    }
