/*
 * Enumerations for ModBus link settings: the protocol that selects the serial or TCP transport,
 * baud rates valued at their bit rates, and flow-control modes.
 */
namespace ModBusDriver
{
    public enum Protocol : int
    {
        SerialRTU = 0, SerialASCII = 1, TCP = 2, TCP_RTU = 3
    }

    public enum BaudRate : int
    {
        BDR_1200 = 1200,
        BDR_2400 = 2400,
        BDR_4800 = 4800,
        BDR_9600 = 9600,
        BDR_19200 = 19200,
        BDR_38400 = 38400,
        BDR_57600 = 57600,
        BDR_115200 = 115200
    }

    public enum FlowControl : int
    {
        DISABLE = 0x00000000,
        ENABLE = 0x00000001,
        HANDSHAKE = 0x00000002,
        TOGGLE = 0x00000003
    }
}
