namespace SydaLin {
  /// <summary>
  /// Enum for protocol based on http packet.
  /// </summary>
  public enum EnuHttpCommand {
    /// <summary>
    /// Values are explicit and grouped by tens, so each number is a fixed wire identifier;
    /// renumbering or reordering members would change what is sent.
    /// </summary>
    LAMP_SELECT = 11,
    LAMP_OUTPUT = 12,
    LAMP_OPEMODE = 13,
    INTAKE_TEMP = 21,
    INTAKE_TEMP_ERR = 22,
    EXHAUST_TEMP = 23,
    EXHAUST_TEMP_ERR = 24,
    OPT_TEMP = 25,
    OPT_TEMP_ERR = 26,
    LAMP1_RUNTIME = 31,
    LAMP1_RUNTIME_ERR = 32,
    LAMP2_RUNTIME = 33,
    LAMP2_RUNTIME_ERR = 34,
    LAMP3_RUNTIME = 35,
    LAMP3_RUNTIME_ERR = 36,
    LAMP4_RUNTIME = 37,
    LAMP4_RUNTIME_ERR = 38,
    SET_RUNTIME = 41,
    SELFDIAGNOSES = 42,
    SERIAL_NUMBER = 43,
    INPUT_SIGNAL = 44,
    INPUT_SIGNAL_SUB = 45,
    /// <summary>
    /// SELFDIAGNOSES256 and SELFDIAGNOSES256LEN are separate codes from SELFDIAGNOSES, so each
    /// needs its own handling.
    /// </summary>
    SELFDIAGNOSES256 = 46,
    SELFDIAGNOSES256LEN = 47,
    INPUT_SIGNAL_EXT = 48,
    LAMP1_REMAIN = 51,
    LAMP2_REMAIN = 52,
    LAMP3_REMAIN = 53,
    LAMP4_REMAIN = 54,
    SUB_MICOM_VERSION = 61,
    CLOSED_CAPTION = 71,
    SET_MAX_TARGET_GAIN = 81,
    TARGET_GAIN = 82,
    ADJUSTMENT_MODE = 83,
    GET_LOG = 91,
    ECO_SETTING = 101,
    LD1_LD2_USEDTIME = 111,
    LD1_USEDTIME = 112,
    LD2_USEDTIME = 113,
    LD1_POWERON = 114,
    LD2_POWERON = 115,
    /// <summary>
    /// The LD temperature codes are not ordered by LD number: LD3 and LD4 follow the LD1 and LD2
    /// error codes.
    /// </summary>
    EXHAUST_LD1_TEMP = 121,
    EXHAUST_LD2_TEMP = 122,
    EXHAUST_LD1_TEMP_ERR = 123,
    EXHAUST_LD2_TEMP_ERR = 124,
    EXHAUST_LD3_TEMP = 125,
    EXHAUST_LD4_TEMP = 126,
    EXHAUST_LD3_TEMP_ERR = 127,
    EXHAUST_LD4_TEMP_ERR = 128,
    OSD_SETTING = 131,
    AC_VOLTAGE = 132,
  }
}
