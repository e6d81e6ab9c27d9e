/*
 * Holds the connection and job state for talking to a drive over either the USB class or a
 * SerialPort. It has callbacks that notify other classes after receiving or sending, send and
 * receive buffers with a byte queue, the latest live-data record plus an array of records, copies
 * of the device's parameter structs, and progress and status fields for firmware update,
 * configuration save, configuration check and serial-number update. The firmware update,
 * configuration save and configuration check jobs each keep a step counter and their own Timer,
 * and the serial-number update keeps a step counter with retry and timeout counts.
 */
using System;

using System.Collections.Generic;

using System.Linq;



using System.IO.Ports; //ComPort


using System.Windows.Forms;






public class TransmissionClass

    {

    ///Callback (to inform other classes about data receive or sending)

    public Action<int, int> CallBackAfterReceiving;

    /// <summary>
    /// Both callbacks are multicast delegates, so every handler added with += runs, in the order
    /// they were added.
    /// </summary>
    public Action<string, int> CallBackAfterSendingData;



    //Auxiliary

    public string ReceivedDataString;           //Reset. Must be done externally...



    public bool ShowErrorMessages;



    private byte[] sendBuffer;

    private byte[] receiveBuffer;

    private uint transmissionCounter;

    private bool transmissionBusy;



    public bool ResetSystemConfirmed;

    public int NumberOfLiveDataBetweenJobs;

    private int liveDataCounter;

    /// <summary>
    /// A FIFO, so bytes are dequeued in the order they were enqueued.
    /// </summary>
    private Queue<byte> receiveQueue;

    private byte lastReceivedIndex;



    ///CLASSES

    DataParserClass dataParser;

    public USB USBDevice;

    public SerialPort ComPort;


    /// <summary>
    /// The three parts use the same ushort, uint and ushort types as
    /// DataParserClass.DriverInfoStruct.SerialNumberPart1 to Part3, so values copy between them
    /// without casts.
    /// </summary>
    public ushort ComPortSerialNumberPart1;

    public uint ComPortSerialNumberPart2;

    public ushort ComPortSerialNumberPart3;



    /// <summary>
    /// Same byte type as DriverInfoStruct.RS485BaudrateOption.
    /// </summary>
    public byte ComPortRS485BaudrateOption;

    public uint ComPortNumberOfCheckSumFaults;

    private bool comPortConnected;

    private int comPortReceiveCount;

    private int comPortTimeoutCounter;



    ///High sampling measurement commands

    //Live data modification

    public short[] DevelopmentDataArray;

    public int SamplingDataPerTransmission;





    //Live data struct

    public struct LiveDataStruct

        {



        public DateTime TimeStamp;

        public double RPM;

        public double Acceleration;

        public double Vcc;

        public double SetSpeedVoltage;

        public double SetSpeedPWM;

        public double NTC_Driver;

        public double NTC_Blower;

        public double Current;

        public double AnalogInputVoltage;



        public uint Error_RegisterSystem;

        public uint Error_RegisterDRV8323;

        public uint Error_RegisterMotor;

        public uint Warning_RegisterUserFeedback;

        public uint Error_RegisterUserFeedback;

        public byte IsEEPROMBusy;

        /// <summary>
        /// Byte type that matches the DataParserClass.DEF_COM_SetSpeedUserSource constants, 0x01 to
        /// 0x07.
        /// </summary>
        public byte SetSpeedUserSelectedSource;

        public uint SpeedRampCyclesActual;

        public byte DigitalInput;

        public byte DigitalOutput;

        public double ActualLeadAngle;

        //Development

        public double DevValueInt16;

        public double DevValueUInt16;

        }



    /// <summary>
    /// LiveDataStruct is a value type, so storing LiveData in an element saves a copy, and later
    /// changes to LiveData leave stored entries unchanged.
    /// </summary>
    public LiveDataStruct[] HSM_Array;

    public LiveDataStruct LiveData;

    private int hsmArrayIndex;

    public int HSM_Array_NumberOfEntries;

    public int TimeBetweenMeasurements_ms;

    private DateTime lastMeasurementTime;



    ///Device Data

    //USB --> Read from USB

    public DataParserClass.InputOutputStruct DeviceParamIO;

    /// <summary>
    /// Copying this struct copies its value fields, but its SUP array field is a reference, so the
    /// copy shares that array.
    /// </summary>
    public DataParserClass.BlowerParamDataStruct DeviceBlowerData;

    /// <summary>
    /// Speed and Duration are arrays, so a copy of this struct shares them with the original, and
    /// writes through one copy show in the other.
    /// </summary>
    public DataParserClass.SpeedRampDataStruct SpeedRampData;



    //Compare Data

    public DataParserClass.DriverInfoStruct DeviceDriverInfo;



    //Firmware Update

    public bool Bootloader_IsInProgress;

    public int Bootloader_Progress;

    public string Bootloader_Status;



    //Save new Configuration

    public bool ConfigurationSave_IsInProgress;

    public int ConfigurationSave_Progress;

    public string ConfigurationSave_Status;



    //Check Configuration

    public bool ConfigurationCheck_IsInProgress;

    public int ConfigurationCheck_Progress;

    public int ConfigurationCheck_Differences;

    public string ConfigurationCheck_Status;



    //Update Serial-No.

    public bool UpdateSerialNo_IsInProgress;

    public int UpdateSerialNo_Progress;

    public string UpdateSerialNo_Status;



    //Serial-No. Update

    private byte[] serialNoUpdateArray;

    private int serialNoUpdateStep;

    private int serialNoUpdateRetryCount;

    private int serialNoUpdateTimeoutCount;

    private string serialNoUpdateMessage;

    //Firmware update



    private Timer bootloaderTimer;

    private bool bootloaderStarted;

    private bool bootloaderWaitingForAnswer;

    private byte[] bootloaderPacket;

    private bool bootloaderAcknowledged;

    private bool bootloaderErased;

    private bool bootloaderFinished;

    private int bootloaderStep;

    private int bootloaderAddress;

    private int bootloaderPacketIndex;

    private int bootloaderRetryCount;

    private int bootloaderTimeoutCount;

    private bool bootloaderCancelRequested;



    //Configuration set

    private Timer configurationSaveTimer;

    private byte[] configurationSaveArray;

    private int configurationSaveStep;

    private int configurationSavePosition;

    private int configurationSaveRetryCount;

    private int configurationSaveTimeoutCount;

    private bool configurationSaveWaitingForAnswer;

    private bool configurationSaveAcknowledged;

    private int configurationSavePageCount;



    //Configuration check

    private Timer configurationCheckTimer;

    private int configurationCheckStep;

    private int configurationCheckPosition;

    private bool configurationCheckWaitingForAnswer;

    /// <summary>
    /// Same ushort, uint and ushort types as the ComPort serial-number parts above.
    /// </summary>
    private ushort configurationCheckSerialNumberPart1;

    private uint configurationCheckSerialNumberPart2;

    private ushort configurationCheckSerialNumberPart3;

    private ushort configurationCheckValue1;

    private ushort configurationCheckValue2;

    private ushort configurationCheckValue3;



    /// <summary>
    /// Through the System.Windows.Forms using directive this is the Windows Forms Timer, whose Tick
    /// runs on the UI thread and fires only while a message loop is running.
    /// </summary>
    private Timer jobTimer;

    }
