// Stand-in for the WiPOM RTU, the Modbus device that WipomDevice talks to and that these machines lack.
// A console program serving Modbus TCP on 127.0.0.1 and emulating one RTU whose hardware id and
// firmware version are settings:
//   mono WipomRtuStandIn.exe [--port 502] [--hw MCAM_M7] [--fw 457]
// (--hw takes a HardwareId name or number; MCAM_M7 at 457 round-trips every codec.)
using System;
using System.Threading;
using GalroRa.Wipom.Constants;

namespace GalroRa.Wipom.Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 502;
            HardwareId hw = HardwareId.MCAM_M7;
            int fw = 457;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--port" && value != null)
                    port = int.Parse(value);
                else if (args[i] == "--hw" && value != null)
                    hw = (HardwareId)Enum.Parse(typeof(HardwareId), value, true);
                else if (args[i] == "--fw" && value != null)
                    fw = int.Parse(value);
                else
                {
                    Console.Error.WriteLine("usage: WipomRtuStandIn.exe [--port 502] [--hw MCAM_M7] [--fw 457]");
                    return 1;
                }
            }

            RtuStandIn rtu = new RtuStandIn(hw, fw);
            rtu.Start(port);
            Console.WriteLine("WiPOM RTU stand-in: {0}, firmware {1}.{2:00}, Modbus TCP on 127.0.0.1:{3}", hw, fw / 100, fw % 100, rtu.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
