// Stand-in for the controller device library's firmware updater (LibFWupdater), which is not in the
// project: the result codes of the update phases, the controllers' telemetry counters, and the
// update itself, done on the simulated controllers of DeviceLibrary.cs. The update calls are made
// through the device handle (ControllerHandle.BeginFirmwareUpdate and the rest).
//
// Image format of this stand-in (little-endian), the first HeaderSize bytes of the image:
//   0  uint   ImageMagic
//   4  ushort product id the image is for
//   6  ushort firmware version the image holds
//   8  uint   length of the whole image, header included
//   12 uint   block size: the bytes each WriteFirmwareBlock call takes
//   16 uint   body check value: the 32-bit FNV-1a hash of the bytes after the header
// The whole image, header first, is sent block by block after BeginFirmwareUpdate has read the
// header; EndFirmwareUpdate verifies what arrived, gives the controller the image's version and
// restarts it (its open handles end and it connects again).
using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace NorraLix;

public static class LibFWupdater
{
    // Write Header
    public const int HEADER_CMAC_CHECK_ERROR = -101;
    public const int HEADER_VERSION_CHECK_ERROR = -102;
    public const int HEADER_CAPABILITY_INFO_ERROR = -103;
    public const int HEADER_FLASH_ERASE_ERROR = -104;
    public const int HEADER_INFO_NOT_RECEIVED = -105;
    public const int HEADER_COMMON_PARAM_ERROR = -106;
    public const int HEADER_OTHER_ERROR = -107;
    public const int HEADER_REPORT_ERROR = -108;

    // Write Firmware Image
    public const int WRITE_IMAGE_FLASH_WRITE_ERROR = -201;
    public const int WRITE_UPDATE_NOT_STARTED = -202;
    public const int WRITE_IMAGE_COMMON_PARAM_ERROR = -203;
    public const int WRITE_IMAGE_OTHER_ERROR = -204;
    public const int WRITE_IMAGE_REPORT_ERROR = -205;

    // Verify Firmware
    public const int VERIFY_HEADER_CMAC_CHECK_ERROR = -301;
    public const int VERIFY_HEADER_VERSION_CHECK_ERROR = -302;
    public const int VERIFY_CAPABILITY_INFO_ERROR = -303;
    public const int VERIFY_FW_BODY_CMAC_CHECK_ERROR = -304;
    public const int VERIFY_COMMON_PARAM_ERROR = -305;
    public const int VERIFY_OTHER_ERROR = -306;
    public const int VERIFY_REPORT_ERROR = -307;

    // Update finalize
    public const int FINALIZE_REPORT_ERROR = -401;

    public const uint ImageMagic = 0x4D494D46;
    public const int HeaderSize = 20;

    /// <summary>Usage counters of a DualSense, as Common.HandleMessageFromController reads them.</summary>
    public struct TelemetryDataDualSense
    {
        public byte[] peripheralSerialNumber;
        public uint totalRecordCount, totalActiveTime, totalChargeTime, hapticDeviceActiveTime,
            adaptiveTriggerLeftActiveTime, adaptiveTriggerRightActiveTime;
        public uint batteryChargeCount, usbSdpDetectCount, usbCdpDetectCount, usbDcpDetectCount, usbTypec15DetectCount,
            usbTypec30DetectCount, usbUnknownDetectCount, batteryChargerConnectCount, batteryChargeVoltageErrorCount,
            batteryChargeTemperatureErrorCount, batteryChargePmicErrorCount, batteryFullChargeCount;
        public uint headsetDetectCount, headphoneDetectCount, usbConnectCount, bluetoothConnectCount,
            bluetoothConnectTimeoutCount, subcpuStartupErrorCount, authChallengeCount, authSuccessCount, authFailCount;
        public uint analogStickLeftDirectionXRoundTripCount, analogStickLeftDirectionXDynamicRangeValue,
            analogStickLeftDirectionYRoundTripCount, analogStickLeftDirectionYDynamicRangeValue,
            analogStickRightDirectionXRoundTripCount, analogStickRightDirectionXDynamicRangeValue,
            analogStickRightDirectionYRoundTripCount, analogStickRightDirectionYDynamicRangeValue;
        public uint dpadUpPushCount, dpadDownPushCount, dpadLeftPushCount, dpadRightPushCount, trianglePushCount,
            crossPushCount, squarePushCount, circlePushCount, l1PushCount, l2PushCount, l3PushCount, r1PushCount,
            r2PushCount, r3PushCount, touchPadTouchDetectCount, touchPadPushDetectCount, optionsPushCount,
            createPushCount, psPushCount, micPushCount;
    }

    /// <summary>Usage counters of a DualSense Edge: triggers by stroke, back buttons and stick modules.</summary>
    public struct TelemetryDataDualSenseEdge
    {
        public byte[] peripheralSerialNumber;
        public uint totalRecordCount, totalActiveTime, totalChargeTime, hapticDeviceActiveTime,
            adaptiveTriggerLeftActiveTime, adaptiveTriggerRightActiveTime;
        public uint batteryChargeCount, usbSdpDetectCount, usbCdpDetectCount, usbDcpDetectCount, usbTypec15DetectCount,
            usbTypec30DetectCount, usbUnknownDetectCount, batteryChargerConnectCount, batteryChargeVoltageErrorCount,
            batteryChargeTemperatureErrorCount, batteryChargePmicErrorCount, batteryFullChargeCount;
        public uint headsetDetectCount, headphoneDetectCount, usbConnectCount, bluetoothConnectCount,
            bluetoothConnectTimeoutCount, subcpuStartupErrorCount, authChallengeCount, authSuccessCount, authFailCount;
        public uint dpadUpPushCount, dpadDownPushCount, dpadLeftPushCount, dpadRightPushCount, trianglePushCount,
            crossPushCount, squarePushCount, circlePushCount, l1PushCount, l2ShortStrokePushCount,
            l2MiddleStrokePushCount, l2FullStrokePushCount, r1PushCount, r2ShortStrokePushCount,
            r2MiddleStrokePushCount, r2FullStrokePushCount, touchPadTouchDetectCount, touchPadPushDetectCount,
            optionsPushCount, createPushCount, psPushCount, micPushCount, backButtonLeftPushCount,
            backButtonRightPushCount;
        public byte[] stickModuleCurrentLeftSerialNumber;
        public uint stickModuleCurrentLeftXDirectionRoundTripCount, stickModuleCurrentLeftXDirectionDynamicRangeValue,
            stickModuleCurrentLeftYDirectionRoundTripCount, stickModuleCurrentLeftYDirectionDynamicRangeValue,
            stickModuleCurrentLeftButtonPushCount, stickModuleCurrentLeftFunctionButtonPushCount;
        public byte[] stickModuleCurrentRightSerialNumber;
        public uint stickModuleCurrentRightDirectionXRoundTripCount, stickModuleCurrentRightDirectionXDynamicRangeValue,
            stickModuleCurrentRightDirectionYRoundTripCount, stickModuleCurrentRightDirectionYDynamicRangeValue,
            stickModuleCurrentRightButtonPushCount, stickModuleCurrentRightFunctionButtonPushCount;
        public byte[] stickModuleHistory1SerialNumber;
        public uint stickModuleHistory1DirectionXRoundTripCount, stickModuleHistory1DirectionXDynamicRangeValue,
            stickModuleHistory1DirectionYRoundTripCount, stickModuleHistory1DirectionYDynamicRangeValue,
            stickModuleHistory1ButtonPushCount, stickModuleHistory1FunctionButtonPushCount;
        public byte[] stickModuleHistory2SerialNumber;
        public uint stickModuleHistory2DirectionXRoundTripCount, stickModuleHistory2DirectionXDynamicRangeValue,
            stickModuleHistory2DirectionYRoundTripCount, stickModuleHistory2DirectionYDynamicRangeValue,
            stickModuleHistory2ButtonPushCount, stickModuleHistory2FunctionButtonPushCount;
    }

    /// <summary>Reads the header at image and makes the controller ready to take the image.</summary>
    internal static int Begin(SimulatedController controller, ref byte image)
    {
        if (controller == null)
            return HEADER_REPORT_ERROR;
        var header = MemoryMarshal.CreateReadOnlySpan(ref image, HeaderSize);
        if (BinaryPrimitives.ReadUInt32LittleEndian(header) != ImageMagic)
            return HEADER_CMAC_CHECK_ERROR;
        if (BinaryPrimitives.ReadUInt16LittleEndian(header[4..]) != controller.ProductId)
            return HEADER_CAPABILITY_INFO_ERROR;
        if (BinaryPrimitives.ReadUInt16LittleEndian(header[6..]) < controller.FirmwareVersion)
            return HEADER_VERSION_CHECK_ERROR;
        uint length = BinaryPrimitives.ReadUInt32LittleEndian(header[8..]);
        uint blockSize = BinaryPrimitives.ReadUInt32LittleEndian(header[12..]);
        if (length < HeaderSize || blockSize == 0)
            return HEADER_COMMON_PARAM_ERROR;

        controller.UpdateHeader = header.ToArray();
        controller.UpdateImage = new byte[length];
        controller.UpdateReceived = 0;
        controller.UpdateBlockSize = (int)blockSize;
        return 0;
    }

    /// <summary>
    /// Takes the next block of the image, of the header's block size or what is left of the image
    /// as its header gives the length (an image shorter than that is read past its end and fails
    /// verification).
    /// </summary>
    internal static int Write(SimulatedController controller, ref byte block)
    {
        if (controller == null)
            return WRITE_IMAGE_REPORT_ERROR;
        if (controller.UpdateImage == null)
            return WRITE_UPDATE_NOT_STARTED;
        int count = Math.Min(controller.UpdateBlockSize, controller.UpdateImage.Length - controller.UpdateReceived);
        if (count == 0)
            return WRITE_IMAGE_COMMON_PARAM_ERROR;
        MemoryMarshal.CreateReadOnlySpan(ref block, count).CopyTo(controller.UpdateImage.AsSpan(controller.UpdateReceived));
        controller.UpdateReceived += count;
        return 0;
    }

    /// <summary>Verifies the image that arrived, takes its version and restarts the controller.</summary>
    internal static int End(SimulatedController controller)
    {
        if (controller == null)
            return VERIFY_REPORT_ERROR;
        if (controller.UpdateImage == null)
            return WRITE_UPDATE_NOT_STARTED;
        byte[] image = controller.UpdateImage;
        controller.UpdateImage = null;
        if (!image.AsSpan(0, HeaderSize).SequenceEqual(controller.UpdateHeader))
            return VERIFY_HEADER_CMAC_CHECK_ERROR;
        uint hash = 2166136261;
        foreach (byte b in image.AsSpan(HeaderSize))
            hash = (hash ^ b) * 16777619;
        if (controller.UpdateReceived < image.Length || hash != BinaryPrimitives.ReadUInt32LittleEndian(image.AsSpan(16)))
            return VERIFY_FW_BODY_CMAC_CHECK_ERROR;

        controller.FirmwareVersion = BinaryPrimitives.ReadUInt16LittleEndian(image.AsSpan(6));
        controller.Connect();
        return 0;
    }
}
