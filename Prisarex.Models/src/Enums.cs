/*
 * Gathers the enumerated codes the models share, nested in the Enums class so callers write
 * Enums.RegType and the like. They cover registry locations, device and drive states, scan modes,
 * NetBIOS, process, service and TCP options, and size units. Only CurrentScanMode and DriveTypes
 * carry Display descriptions with readable text.
 */
using System.ComponentModel.DataAnnotations;

namespace Prisarex.Models{

  /// <summary>
  /// Holder of various enumerated types.
  /// </summary>
  public class Enums
  {

    public enum ApplicationRegLocation
    {
      x86 = 0x0,
      x64 = 0x1,
      CurrentUser = 0x2
    }
    /// <summary>
    /// Like DriveStatusInfo and CurrentScanMode, numbering starts at 1, so an unset field holding 0
    /// matches no member and formats as "0".
    /// </summary>
    public enum DeviceAvailability
    {
      Other = 0x1,
      Unknown = 0x2,
      Running = 0x3,
      Warning = 0x4,
      Testing = 0x5,
      NotApplicable = 0x6,
      PowerOff = 0x7,
      OffLine = 0x8,
      OffDuty = 0x9,
      Degraded = 0xA,
      NotInstalled = 0xB,
      InstallError = 0xC,
      PowerSaveUnknown = 0xD,
      PowerSaveLowPowerMode = 0xE,
      PowerSaveStandby = 0xF,
      PowerCycle = 0x10,
      PowerSaveWarning = 0x11
    }
    public enum DriveStatusInfo
    {
      Other = 0x1,
      Unknown = 0x2,
      Enabled = 0x3,
      Disabled = 0x4,
      NotApplicable = 0x5
    }
    public enum CurrentScanMode
    {
      [Display(Description = "Other")]
      Other = 1,
      [Display(Description = "Unknown")]
      Unknown = 2,
      [Display(Description = "Interlaced")]
      Interlaced = 3,
      [Display(Description = "Non-Interlaced")]
      Noninterlaced = 4,
    }

    /// <summary>
    /// Starts at 0 with Unknown, so an unset value reads as Unknown. The Description gives spaced
    /// text, such as "Removable Disk" for RemovableDisk.
    /// </summary>
    public enum DriveTypes
    {
      [Display(Description = "Unknown")]
      Unknown = 0x00,
      [Display(Description = "No Root Directory")]
      NoRootDirectory = 0x01,
      [Display(Description = "Removable Disk")]
      RemovableDisk = 0x02,
      [Display(Description = "Local Disk")]
      LocalDisk = 0x03,
      [Display(Description = "Network Drive")]
      NetworkDrive = 0x04,
      [Display(Description = "Compact Disc")]
      CompactDisc = 0x05,
      [Display(Description = "RAM Disk")]
      RamDisk = 0x06
    }

    public enum NetbiosOptions
    {
      EnableNetbiosViaDhcp = 0x0,
      EnableNetbios = 0x1,
      DisableNetbios = 0x2
    }

    public enum ProcessGrouping
    {
      Single = 0x0,
      WithChildren = 0x1,
    }

    public enum ProcessHandling
    {
      List= 0x0,
      Kill = 0x1,
    }

    /// <summary>
    /// Values skip 5 and 6, so casting either of those integers gives a RegType that Enum.IsDefined
    /// rejects.
    /// </summary>
    public enum RegType
    {
      RegSz = 0x1,
      RegExpandSz = 0x2,
      RegBinary = 0x3,
      RegDword = 0x4,
      RegMultiSz = 0x7
    }

    public enum ServiceActions
    {
      Start = 0x0,
      Stop = 0x1,
      Pause = 0x2,
      Resume = 0x3,
    }

    public enum ServiceGrouping
    {
      All = 0x0,
      Dependent = 0x1,
      Antecedent = 0x2,
    }

    /// <summary>
    /// Values don't follow priority order: AboveNormal (0x8000) is larger than Realtime (0x100), so
    /// compare members by name, not by number.
    /// </summary>
    public enum SetProcessPriority
    {
      Realtime = 0x100,
      High = 0x80,
      AboveNormal = 0x8000,
      Normal = 0x20,
      BelowNormal = 0x4000,
      Low = 0x40,
    }

    /// <summary>
    /// Established is 0, so a field left at its default reads as Established, not Unknown.
    /// </summary>
    public enum TcpStateType
    {
      Established = 0x0,
      FinWait1 = 0x1,
      FinWait2 = 0x2,
      LastAck = 0x3,
      Listen = 0x4,
      SynReceived = 0x5,
      SynSend = 0x6,
      TimedWait = 0x7,
      CloseWait = 0x8,
      Closed = 0x9,
      Unknown = 0x0a
    }

    public enum Units
    {
      InKb = 0x0,
      InMb = 0x1,
      InGb = 0x2,
    }


  }
}
