/*
 * Builds a labelled list of the register addresses a device exposes, as a dictionary from address
 * to a label of the form "address : name". The tag type picks which addresses are listed, and for
 * some tag types the hardware id and firmware version narrow or rename them. One static method
 * does all the work. It creates an empty dictionary and returns it at once for unknown hardware;
 * otherwise it runs the tag-type block that matches, adding fixed entries, generated ranges and
 * separator rows. Separator rows use keys counted up from 1000000 so they never clash with a real
 * address. No instance state is read or written, so no device object is needed.
 */
using System;
using System.Collections.Generic;
using GalroRa.Wipom.Constants;
using System.Diagnostics;
using System.Timers;
using System.Xml.XPath;

namespace GalroRa.Wipom
{
    public partial class WipomDevice : IDisposable
    {
        #region STATIC_METHODS
        /// <summary>
        /// Returns a new dictionary on every call. It is empty when hwId is Unknown or when tt
        /// matches none of the blocks below. Keys below 1000000 are register addresses; the highest
        /// used anywhere here is 45199. Keys from 1000000 up are separator rows. Dictionary.Add
        /// throws ArgumentException on a duplicate key, so each block must add every address only
        /// once. Repeating an address inside one block fails at runtime rather than silently
        /// replacing the label.
        /// </summary>
        public static Dictionary<int, string> GetRegistersSet(HardwareId hwId, int firmwareVersion, TagType tt)
        {
            Dictionary<int, string> ret = new Dictionary<int, string>();

            // Unknown hardware returns before the tag type is looked at, so even the all-registers
            // list below comes back empty.
            if (hwId == HardwareId.Unknown) { return ret; }

            // An unknown tag type yields every register group at once. It ignores firmwareVersion
            // and, past the check above, hwId as well, so none of the per-hardware variations in
            // later blocks apply. For example, 30004 is always "USB 5V" here, although the AI
            // block labels it AIN1 on FX30 and AI1 on CloudgateMini.
            if (tt == TagType.WRTU_TAG_TYPE_UNKNOWN)
            {
                // d++ gives each separator its own key; a fixed key would make the second
                // separator's Add throw. The counter is local to this block, so other blocks
                // restart it at 1000000 without conflict.
                int d = 1000000;
                //-----------------------
                ret.Add(10001, "10001 : DIN1");
                ret.Add(10002, "10002 : DIN2");
                ret.Add(10003, "10003 : DIN3");
                ret.Add(10004, "10004 : DIN4");
                // Each group is followed by a separator row. This one takes key 1000000, the next
                // 1000001, and so on through 22 separators, the last (after the 45000 group) being
                // 1000021. The float group at the end gets none.
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(10005, "10005 : OPTO-9 CH1");
                ret.Add(10006, "10006 : OPTO-9 CH2");
                ret.Add(10007, "10007 : OPTO-9 CH3");
                ret.Add(10008, "10008 : OPTO-9 CH4");
                ret.Add(10009, "10009 : OPTO-9 CH5");
                ret.Add(10010, "10010 : OPTO-9 CH6");
                ret.Add(10011, "10011 : OPTO-9 CH7");
                ret.Add(10012, "10012 : OPTO-9 CH8");
                ret.Add(d++, "-----------------------");
                //-----------------------
                for (int i = 1; i <= 8; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // Eight modules of eight channels are packed into consecutive addresses:
                        // module i, channel j+1 is 10013 + (i-1)*8 + j. For i=1, j=0 that is
                        // 10013; for i=2, j=0 it is 10021. The last, i=8, j=7, is 10076, giving 64
                        // entries that begin right after the OPTO-9 group ends at 10012.
                        int addr = 10013 + ((i - 1) * 8) + j;
                        // The address uses the zero-based j, but the label prints the one-based
                        // channel j+1, so 10013 reads "CH1".
                        string title = string.Format("{0} : OPTO-8-DC #{1} CH{2}", addr, i, j + 1);
                        ret.Add(addr, title);
                    }
                }
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40113, "40113 : DIN1 [FREQ]");
                ret.Add(40114, "40114 : DIN2 [FREQ]");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40122, "40122 : DIN1 [COUNTER]");
                // Counter entries sit on every second address (40122, 40124, 40126, 40128), so the
                // odd addresses between them get no entry.
                ret.Add(40124, "40124 : DIN2 [COUNTER]");
                ret.Add(40126, "40126 : DIN3 [COUNTER]");
                ret.Add(40128, "40128 : DIN4 [COUNTER]");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(1, "1 : DO1");
                // Outputs use the low addresses 1 and 2. Discrete inputs sit at 1xxxx, analog
                // values at 3xxxx and the other registers at 4xxxx.
                ret.Add(2, "2 : DO2");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30001, "30001 : AIN1");
                ret.Add(30002, "30002 : AIN2");
                ret.Add(30003, "30003 : BAT");
                ret.Add(30004, "30004 : USB 5V");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30006, "30006 : AIN1 RMS");
                ret.Add(30007, "30007 : AIN2 RMS");
                // After this separator come three DAQ2543 units of eleven consecutive addresses
                // each, CH00 to CH10: unit 1 at 30008-30018, unit 2 at 30019-30029, unit 3 at
                // 30030-30040.
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30008, "30008 : DAQ2543 #1 CH00");
                ret.Add(30009, "30009 : DAQ2543 #1 CH01");
                ret.Add(30010, "30010 : DAQ2543 #1 CH02");
                ret.Add(30011, "30011 : DAQ2543 #1 CH03");
                ret.Add(30012, "30012 : DAQ2543 #1 CH04");
                ret.Add(30013, "30013 : DAQ2543 #1 CH05");
                ret.Add(30014, "30014 : DAQ2543 #1 CH06");
                ret.Add(30015, "30015 : DAQ2543 #1 CH07");
                ret.Add(30016, "30016 : DAQ2543 #1 CH08");
                ret.Add(30017, "30017 : DAQ2543 #1 CH09");
                ret.Add(30018, "30018 : DAQ2543 #1 CH10");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30019, "30019 : DAQ2543 #2 CH00");
                ret.Add(30020, "30020 : DAQ2543 #2 CH01");
                ret.Add(30021, "30021 : DAQ2543 #2 CH02");
                ret.Add(30022, "30022 : DAQ2543 #2 CH03");
                ret.Add(30023, "30023 : DAQ2543 #2 CH04");
                ret.Add(30024, "30024 : DAQ2543 #2 CH05");
                ret.Add(30025, "30025 : DAQ2543 #2 CH06");
                ret.Add(30026, "30026 : DAQ2543 #2 CH07");
                ret.Add(30027, "30027 : DAQ2543 #2 CH08");
                ret.Add(30028, "30028 : DAQ2543 #2 CH09");
                ret.Add(30029, "30029 : DAQ2543 #2 CH10");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30030, "30030 : DAQ2543 #3 CH00");
                ret.Add(30031, "30031 : DAQ2543 #3 CH01");
                ret.Add(30032, "30032 : DAQ2543 #3 CH02");
                ret.Add(30033, "30033 : DAQ2543 #3 CH03");
                ret.Add(30034, "30034 : DAQ2543 #3 CH04");
                ret.Add(30035, "30035 : DAQ2543 #3 CH05");
                ret.Add(30036, "30036 : DAQ2543 #3 CH06");
                ret.Add(30037, "30037 : DAQ2543 #3 CH07");
                ret.Add(30038, "30038 : DAQ2543 #3 CH08");
                ret.Add(30039, "30039 : DAQ2543 #3 CH09");
                ret.Add(30040, "30040 : DAQ2543 #3 CH10");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40100, "40100 : RTU");
                ret.Add(40121, "40121 : Cell Modem Type");
                // Entries in the system group are added in the order shown rather than by address,
                // for example 40100 and 40121 before 40001.
                ret.Add(40112, "40112 : Firmware Version");
                ret.Add(40001, "40001 : Hardware Id");
                ret.Add(40111, "40111 : Hardware Status");
                ret.Add(40108, "40108 : Last Error Code");
                ret.Add(40107, "40107 : Reboot Source");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40103, "40103 : RTC - Day");
                ret.Add(40104, "40104 : RTC - Hour");
                ret.Add(40105, "40105 : RTC - Minutes");
                ret.Add(40102, "40102 : RTC - Month");
                ret.Add(40106, "40106 : RTC - Seconds");
                ret.Add(40101, "40101 : RTC - Year");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40117, "40117 : Total DF Write Errors");
                ret.Add(40118, "40118 : Total DF Read Errors");
                ret.Add(40119, "40119 : Total SD Write Errors");
                ret.Add(40120, "40120 : Total SD Read Errors");
                ret.Add(40115, "40115 : Total Modbus Errors");
                ret.Add(40116, "40116 : Total Modbus Exceptions");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40144, "40144 : FLASH Detected");
                ret.Add(40139, "40139 : SD Card Detected");
                ret.Add(40140, "40140 : SD Card Type");
                // The next group lists uptime as two separate entries, high word at 40110 and low
                // word at 40109. Nothing here combines them into one value.
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40110, "40110 : Uptime (High word)");
                ret.Add(40109, "40109 : Uptime (Low word)");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40131, "40131 : Cell Modem Enabled");
                ret.Add(40132, "40132 : Cell Modem Detected");
                ret.Add(40133, "40133 : CSQ Raw Value");
                ret.Add(40134, "40134 : CSQ dBm Value");
                ret.Add(40135, "40135 : SIM Error");
                ret.Add(40136, "40136 : SIM Status");
                ret.Add(40137, "40137 : Cell Network Status");
                ret.Add(40138, "40138 : Cell Registration Status");
                // The following three groups list the DAQ2543 units again in a second address
                // range. Each unit is 17 addresses after the previous one: unit 1 is CH00-CH10 at
                // 40382-40392 with STATUS at 40397, then 40399-40409 with 40414, then 40416-40426
                // with 40431. Addresses between the last channel and STATUS, such as 40393-40396,
                // are not listed.
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40382, "40382 : DAQ2543 #1 CH00");
                ret.Add(40383, "40383 : DAQ2543 #1 CH01");
                ret.Add(40384, "40384 : DAQ2543 #1 CH02");
                ret.Add(40385, "40385 : DAQ2543 #1 CH03");
                ret.Add(40386, "40386 : DAQ2543 #1 CH04");
                ret.Add(40387, "40387 : DAQ2543 #1 CH05");
                ret.Add(40388, "40388 : DAQ2543 #1 CH06");
                ret.Add(40389, "40389 : DAQ2543 #1 CH07");
                ret.Add(40390, "40390 : DAQ2543 #1 CH08");
                ret.Add(40391, "40391 : DAQ2543 #1 CH09");
                ret.Add(40392, "40392 : DAQ2543 #1 CH10");
                ret.Add(40397, "40397 : DAQ2543 #1 STATUS");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40399, "40399 : DAQ2543 #2 CH00");
                ret.Add(40400, "40400 : DAQ2543 #2 CH01");
                ret.Add(40401, "40401 : DAQ2543 #2 CH02");
                ret.Add(40402, "40402 : DAQ2543 #2 CH03");
                ret.Add(40403, "40403 : DAQ2543 #2 CH04");
                ret.Add(40404, "40404 : DAQ2543 #2 CH05");
                ret.Add(40405, "40405 : DAQ2543 #2 CH06");
                ret.Add(40406, "40406 : DAQ2543 #2 CH07");
                ret.Add(40407, "40407 : DAQ2543 #2 CH08");
                ret.Add(40408, "40408 : DAQ2543 #2 CH09");
                ret.Add(40409, "40409 : DAQ2543 #2 CH10");
                ret.Add(40414, "40414 : DAQ2543 #2 STATUS");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40416, "40416 : DAQ2543 #3 CH00");
                ret.Add(40417, "40417 : DAQ2543 #3 CH01");
                ret.Add(40418, "40418 : DAQ2543 #3 CH02");
                ret.Add(40419, "40419 : DAQ2543 #3 CH03");
                ret.Add(40420, "40420 : DAQ2543 #3 CH04");
                ret.Add(40421, "40421 : DAQ2543 #3 CH05");
                ret.Add(40422, "40422 : DAQ2543 #3 CH06");
                ret.Add(40423, "40423 : DAQ2543 #3 CH07");
                ret.Add(40424, "40424 : DAQ2543 #3 CH08");
                ret.Add(40425, "40425 : DAQ2543 #3 CH09");
                ret.Add(40426, "40426 : DAQ2543 #3 CH10");
                ret.Add(40431, "40431 : DAQ2543 #3 STATUS");
                // 40200 is labelled MB7389 Range here. The REG/EXPR branch for FX30, CloudgateMini
                // and CELIA gives the same address an AirVIbe label, so the label for 40200
                // depends on which block runs.
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(40200, "40200 : MB7389 Range (mm)");
                ret.Add(d++, "-----------------------");
                //-----------------------
                for (int i = 45000; i <= 45099; i++)
                {
                    // j turns the address into a one-based index: 45000 is #1 and 45099 is #100,
                    // so the loop adds 100 entries.
                    int j = (i - 45000) + 1;
                    ret.Add(i, string.Format("{0} : User Defined #{1}", i, j));
                }
                ret.Add(d++, "-----------------------");
                //-----------------------
                int cnt = 1;
                // Float entries step by two, so only the even addresses 45100, 45102, ... 45198
                // get labels. cnt numbers them independently of i, from 1 to 50, so 45198 is #50
                // and the odd addresses are left out.
                for (int i = 45100; i <= 45199; i += 2)
                    ret.Add(i, string.Format("{0} : User Defined [FLOAT] #{1}", i, cnt++));
            }

            // The remaining blocks are separate if statements, not else-if. A tag type that none
            // of them matches leaves the dictionary empty. This block and the three after it
            // ignore both hwId and firmwareVersion.
            if (tt == TagType.WRTU_TAG_TYPE_MB7389)
            {
                // Same address and label as the MB7389 entry in the all-registers list, but
                // without a separator.
                ret.Add(40200, "40200 : MB7389 Range (mm)");
            }

            if (tt == TagType.WRTU_TAG_TYPE_DI_OPTO9)
            {
                // The eight OPTO-9 channels are the consecutive addresses 10005-10012, with the
                // same labels as in the all-registers list.
                ret.Add(10005, "10005 : OPTO-9 CH1"); ret.Add(10006, "10006 : OPTO-9 CH2");
                ret.Add(10007, "10007 : OPTO-9 CH3"); ret.Add(10008, "10008 : OPTO-9 CH4");
                ret.Add(10009, "10009 : OPTO-9 CH5"); ret.Add(10010, "10010 : OPTO-9 CH6");
                ret.Add(10011, "10011 : OPTO-9 CH7"); ret.Add(10012, "10012 : OPTO-9 CH8");
            }

            if (tt == TagType.WRTU_TAG_TYPE_DI_OPTO8DC)
            {
                // Same address formula as the all-registers loop, so the 64 entries again cover
                // 10013-10076. If one loop's formula changes and the other's does not, the two
                // lists disagree for the same module and channel.
                for (int i = 1; i <= 8; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int addr = 10013 + ((i - 1) * 8) + j;
                        string title = string.Format("{0} : OPTO-8-DC #{1} CH{2}", addr, i, j + 1);
                        ret.Add(addr, title);
                    }
                }
            }

            if (tt == TagType.WRTU_TAG_TYPE_TLC2543)
            {
                // This block adds only two separators, 1000000 and 1000001, between the three
                // units; none follows the third unit.
                int d = 1000000;
                ret.Add(30008, "30008 : DAQ2543 #1 CH00");
                ret.Add(30009, "30009 : DAQ2543 #1 CH01");
                ret.Add(30010, "30010 : DAQ2543 #1 CH02");
                ret.Add(30011, "30011 : DAQ2543 #1 CH03");
                ret.Add(30012, "30012 : DAQ2543 #1 CH04");
                ret.Add(30013, "30013 : DAQ2543 #1 CH05");
                ret.Add(30014, "30014 : DAQ2543 #1 CH06");
                ret.Add(30015, "30015 : DAQ2543 #1 CH07");
                ret.Add(30016, "30016 : DAQ2543 #1 CH08");
                ret.Add(30017, "30017 : DAQ2543 #1 CH09");
                ret.Add(30018, "30018 : DAQ2543 #1 CH10");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30019, "30019 : DAQ2543 #2 CH00");
                ret.Add(30020, "30020 : DAQ2543 #2 CH01");
                ret.Add(30021, "30021 : DAQ2543 #2 CH02");
                ret.Add(30022, "30022 : DAQ2543 #2 CH03");
                ret.Add(30023, "30023 : DAQ2543 #2 CH04");
                ret.Add(30024, "30024 : DAQ2543 #2 CH05");
                ret.Add(30025, "30025 : DAQ2543 #2 CH06");
                ret.Add(30026, "30026 : DAQ2543 #2 CH07");
                ret.Add(30027, "30027 : DAQ2543 #2 CH08");
                ret.Add(30028, "30028 : DAQ2543 #2 CH09");
                ret.Add(30029, "30029 : DAQ2543 #2 CH10");
                ret.Add(d++, "-----------------------");
                //-----------------------
                ret.Add(30030, "30030 : DAQ2543 #3 CH00");
                ret.Add(30031, "30031 : DAQ2543 #3 CH01");
                ret.Add(30032, "30032 : DAQ2543 #3 CH02");
                ret.Add(30033, "30033 : DAQ2543 #3 CH03");
                ret.Add(30034, "30034 : DAQ2543 #3 CH04");
                ret.Add(30035, "30035 : DAQ2543 #3 CH05");
                ret.Add(30036, "30036 : DAQ2543 #3 CH06");
                ret.Add(30037, "30037 : DAQ2543 #3 CH07");
                ret.Add(30038, "30038 : DAQ2543 #3 CH08");
                ret.Add(30039, "30039 : DAQ2543 #3 CH09");
                ret.Add(30040, "30040 : DAQ2543 #3 CH10");
            }

            // Analog inputs depend on hwId, and the same address can carry different labels across
            // branches. 30004 is USB 5V by default, AIN1 on FX30 and CELIA, AIN3 on MCAM_PICO, 5V
            // on MCAM_M7, CURRENT on Prometheus and MCAM_M7_DIN, and AI1 on CloudgateMini.
            // firmwareVersion plays no part here.
            if (tt == TagType.WRTU_TAG_TYPE_AI)
            {
                //-----------------------
                if (hwId == HardwareId.CloudGateProbe)
                {
                    ret.Add(30001, "30001 : AIN1");
                }
                else if (hwId == HardwareId.FX30)
                {
                    // FX30 lists a single analog input, and it sits at 30004 rather than 30001.
                    ret.Add(30004, "30004 : AIN1");
                }
                else if (hwId == HardwareId.CELIA)
                {
                    ret.Add(30004, "30004 : AIN1");
                    ret.Add(30005, "30005 : AIN2");
                }
                else if (hwId == HardwareId.MCAM_PICO)
                {
                    // MCAM_PICO places VBAT at 30003, between AIN2 and AIN3, so its input
                    // numbering does not follow the addresses one to one.
                    ret.Add(30001, "30001 : AIN1");
                    ret.Add(30002, "30002 : AIN2");
                    ret.Add(30003, "30003 : VBAT");
                    ret.Add(30004, "30004 : AIN3");
                    ret.Add(30005, "30005 : AIN4");
                }
                else if (hwId == HardwareId.MCAM_M7)
                {
                    ret.Add(30001, "30001 : AIN1");
                    ret.Add(30002, "30002 : AIN2");
                    ret.Add(30003, "30003 : VBAT");
                    ret.Add(30004, "30004 : 5V");
                    ret.Add(30005, "30005 : ADC0");
                    ret.Add(30006, "30006 : ADC1");
                    ret.Add(30007, "30007 : ADC2");
                    ret.Add(30008, "30008 : ADC3");
                }
                else if (hwId == HardwareId.Prometheus || hwId == HardwareId.MCAM_M7_DIN)
                {
                    // Prometheus and MCAM_M7_DIN share this list. In the DI block, by contrast,
                    // MCAM_M7_DIN has its own branch that matches MCAM_M7.
                    ret.Add(30001, "30001 : AIN1");
                    ret.Add(30002, "30002 : AIN2");
                    ret.Add(30003, "30003 : VBAT");
                    ret.Add(30004, "30004 : CURRENT");
                }
                else if (hwId == HardwareId.CloudgateMini)
                {
                    ret.Add(30003, "30003 : BAT");
                    ret.Add(30004, "30004 : AI1");
                    ret.Add(30005, "30005 : AI2");
                    ret.Add(30006, "30006 : AI3");
                }
                else if (hwId == HardwareId.ModGateLowPower)
                {
                    // ModGateLowPower lists only the battery reading at 30003.
                    ret.Add(30003, "30003 : BAT");
                }
                else
                {
                    // Any other known hardware, including ids not named above, gets this
                    // four-entry default, the same as the AIN group in the all-registers list.
                    ret.Add(30001, "30001 : AIN1");
                    ret.Add(30002, "30002 : AIN2");
                    ret.Add(30003, "30003 : BAT");
                    ret.Add(30004, "30004 : USB 5V");
                }
                //-----------------------
            }

            if (tt == TagType.WRTU_TAG_TYPE_AI_RMS)
            {
                // The addresses and labels match the RMS group in the all-registers list.
                ret.Add(30006, "30006 : AIN1 RMS"); ret.Add(30007, "30007 : AIN2 RMS");
            }

            // Digital inputs start at 10001 on every branch. The branches differ in count: one on
            // CloudGateProbe, three on CloudgateMini, five on MCAM_PICO, MCAM_M7 and MCAM_M7_DIN.
            // They also differ in the name of the last input, such as the push button at 10004 on
            // FX30 and the lid switch at 10005 on the MCAM_M7 boards.
            if (tt == TagType.WRTU_TAG_TYPE_DI)
            {
                if (hwId == HardwareId.CloudGateProbe)
                {
                    ret.Add(10001, "10001 : DIN1");
                }
                else if (hwId == HardwareId.FX30)
                {
                    ret.Add(10001, "10001 : DIN1");
                    ret.Add(10002, "10002 : DIN2");
                    ret.Add(10003, "10003 : DIN3");
                    ret.Add(10004, "10004 : External Push button");
                }
                else if (hwId == HardwareId.MCAM_PICO)
                {
                    ret.Add(10001, "10001 : DIN1");
                    ret.Add(10002, "10002 : DIN2");
                    ret.Add(10003, "10003 : DIN3");
                    ret.Add(10004, "10004 : DIN4");
                    ret.Add(10005, "10005 : DIN5");
                }
                else if (hwId == HardwareId.MCAM_M7)
                {
                    ret.Add(10001, "10001 : DIN1");
                    ret.Add(10002, "10002 : DIN2");
                    ret.Add(10003, "10003 : DIN3");
                    ret.Add(10004, "10004 : DIN4");
                    ret.Add(10005, "10005 : LID Switch");
                }
                else if (hwId == HardwareId.MCAM_M7_DIN)
                {
                    // MCAM_M7_DIN repeats the MCAM_M7 list entry for entry. The branches are
                    // separate, so a change to one does not reach the other.
                    ret.Add(10001, "10001 : DIN1");
                    ret.Add(10002, "10002 : DIN2");
                    ret.Add(10003, "10003 : DIN3");
                    ret.Add(10004, "10004 : DIN4");
                    ret.Add(10005, "10005 : LID Switch");
                }
                else if (hwId == HardwareId.CloudgateMini)
                {
                    ret.Add(10001, "10001 : DIN1");
                    ret.Add(10002, "10002 : DIN2");
                    ret.Add(10003, "10003 : DIN3");
                }
                else
                {
                    // Any other known hardware gets DIN1-DIN4 at 10001-10004, matching the
                    // all-registers list.
                    ret.Add(10001, "10001 : DIN1");
                    ret.Add(10002, "10002 : DIN2");
                    ret.Add(10003, "10003 : DIN3");
                    ret.Add(10004, "10004 : DIN4");
                }
            }

            if (tt == TagType.WRTU_TAG_TYPE_DI_FREQ)
            {
                // These labels read "DIN1 FREQ" without the brackets used in the all-registers
                // list. Code that compares labels across the two lists sees different strings for
                // the same address.
                ret.Add(40113, "40113 : DIN1 FREQ"); ret.Add(40114, "40114 : DIN2 FREQ");
            }

            if (tt == TagType.WRTU_TAG_TYPE_DI_COUNTER)
            {
                // Same even-address spacing as the counter group in the all-registers list, again
                // without the brackets in the label text.
                ret.Add(40122, "40122 : DIN1 COUNTER"); ret.Add(40124, "40124 : DIN2 COUNTER");
                ret.Add(40126, "40126 : DIN3 COUNTER"); ret.Add(40128, "40128 : DIN4 COUNTER");
            }

            // Outputs are numbered from 1. Within this block, only the MCAM_PICO branch reads
            // firmwareVersion.
            if (tt == TagType.WRTU_TAG_TYPE_DO)
            {
                if (hwId == HardwareId.CloudGateProbe)
                {
                    ret.Add(1, "1 : DO1");
                }
                else if (hwId == HardwareId.FX30)
                {
                    ret.Add(1, "1 : DO1");
                }
                else if (hwId == HardwareId.MCAM_PICO)
                {
                    ret.Add(1, "1 : DO1");
                    // DO2 and DO3 are listed only from firmware 457 on. A device reporting 456
                    // gets DO1 alone, while one reporting 457 gets all three.
                    if (firmwareVersion >= 457)
                    {
                        ret.Add(2, "2 : DO2");
                        ret.Add(3, "3 : DO3");
                    }
                }
                else if (hwId == HardwareId.CloudgateMini)
                {
                    ret.Add(1, "1 : DO1");
                    ret.Add(2, "2 : DO2");
                    ret.Add(3, "3 : DO3");
                }
                else if (hwId == HardwareId.Prometheus)
                {
                    // Prometheus lists 19 entries at addresses 1-19. Beyond DO1 and DO2 they carry
                    // named functions instead of plain output numbers.
                    ret.Add(1, "1 : DO1");
                    ret.Add(2, "2 : DO2");
                    ret.Add(3, "3 : Start All Func Tests");
                    ret.Add(4, "4 : Run Cont Test");
                    ret.Add(5, "5 : Run Curr Test");
                    ret.Add(6, "6 : Energizer Meas Enable");
                    ret.Add(7, "7 : Charge Counter Reset");
                    ret.Add(8, "8 : Output Counter Reset");
                    ret.Add(9, "9 : Relay 1 State");
                    ret.Add(10, "10 : Relay 2 State");
                    ret.Add(11, "11 : Energizer Fault");
                    ret.Add(12, "12 : Monitor Fault");
                    ret.Add(13, "13 : Incursion Counts Reset");
                    ret.Add(14, "14 : Enable Snapshot Push");
                    ret.Add(15, "15 : Send All Test Results");
                    ret.Add(16, "16 : Send Test 1 Results");
                    ret.Add(17, "17 : Send Test 2 Results");
                    ret.Add(18, "18 : Send Test 3 Results");
                    ret.Add(19, "19 : Fence Intactness Test Relay");

                }
                else
                {
                    // The default is two outputs, the same as the DO group in the all-registers
                    // list.
                    ret.Add(1, "1 : DO1");
                    ret.Add(2, "2 : DO2");
                }
            }

            // REG and EXPR share one list. Each hardware branch adds its own system registers.
            // After the branch, every hardware gets the same 150 user-defined entries: 100 plain
            // ones and 50 float ones.
            if (tt == TagType.WRTU_TAG_TYPE_REG || tt == TagType.WRTU_TAG_TYPE_EXPR)
            {
                // One counter serves both the hardware branch and the shared tail, so the tail's
                // separators continue from wherever the branch stopped. CloudGateProbe, for
                // example, uses six separators (1000000-1000005), and the tail then adds 1000006
                // and 1000007.
                int d = 1000000;
                // CloudGateProbe gets a reduced set. Its 40122 is labelled DIN1 PULSE COUNTER,
                // while the DI_COUNTER block labels the same address DIN1 COUNTER.
                if (hwId == HardwareId.CloudGateProbe)
                {
                    ret.Add(40001, "40001 : Hardware Id");
                    ret.Add(40112, "40112 : Firmware Version");
                    ret.Add(40100, "40100 : RTU");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40103, "40103 : RTC - Day");
                    ret.Add(40104, "40104 : RTC - Hour");
                    ret.Add(40105, "40105 : RTC - Minutes");
                    ret.Add(40102, "40102 : RTC - Month");
                    ret.Add(40106, "40106 : RTC - Seconds");
                    ret.Add(40101, "40101 : RTC - Year");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40115, "40115 : Total Modbus Errors");
                    ret.Add(40116, "40116 : Total Modbus Exceptions");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40110, "40110 : Uptime (High word)");
                    ret.Add(40109, "40109 : Uptime (Low word)");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40122, "40122 : DIN1 PULSE COUNTER");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40134, "40134 : CSQ dBm Value");
                    ret.Add(40136, "40136 : SIM Status");
                    ret.Add(40138, "40138 : Cell Registration Status");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40147, "40147 : Data Push Period");
                }
                else if (hwId == HardwareId.Prometheus)
                {
                    ret.Add(40100, "40100 : RTU");
                    ret.Add(40121, "40121 : Cell Modem Type");
                    ret.Add(40112, "40112 : Firmware Version");
                    ret.Add(40001, "40001 : Hardware Id");
                    ret.Add(40111, "40111 : Hardware Status");
                    ret.Add(40108, "40108 : Last Error Code");
                    ret.Add(40107, "40107 : Reboot Source");
                    ret.Add(d++, "-----------------------");

                    // Prometheus adds its own group in the 41000 range. Some entries are followed
                    // by a skipped address: 41008 then 41010, 41025 then 41027, 41045 then 41047,
                    // 41054 then 41056. The skipped addresses get no entry.
                    ret.Add(41000, "41000 : Maintenance Mode");
                    ret.Add(41001, "41001 : Charge Mode");
                    ret.Add(41002, "41002 : Charge Time");
                    ret.Add(41003, "41003 : Cycle Time");
                    ret.Add(41004, "41004 : Charge Cycles");
                    ret.Add(41005, "41005 : Status 1");
                    ret.Add(41006, "41006 : Status 2");
                    ret.Add(41007, "41007 : Output Volts");
                    ret.Add(41008, "41008 : Output Today Counts");
                    ret.Add(41010, "41010 : Output Yest Counts");
                    ret.Add(41012, "41012 : Output Total Counts");
                    ret.Add(41014, "41014 : Output PTP V");
                    ret.Add(41015, "41015 : Output AVG Voltage");
                    ret.Add(41016, "41016 : Output Max Voltage");
                    ret.Add(41017, "41017 : Output Min Voltage");
                    ret.Add(41018, "41018 : Output AVG Period");
                    ret.Add(41019, "41019 : Output Max Period");
                    ret.Add(41020, "41020 : Output Min Period");
                    ret.Add(41021, "41021 : Current Test Value");
                    ret.Add(41022, "41022 : Continuity Test Value");
                    ret.Add(41023, "41023 : Snapshot Push Freq");
                    ret.Add(41024, "41024 : Return Volts");
                    ret.Add(41025, "41025 : Return Today Counts");
                    ret.Add(41027, "41027 : Return Yest Counts");
                    ret.Add(41029, "41029 : Return Total Counts");
                    ret.Add(41031, "41031 : Return PTP V");
                    ret.Add(41032, "41032 : Return AVG Voltage");
                    ret.Add(41033, "41033 : Return Max Voltage");
                    ret.Add(41034, "41034 : Return Min Voltage");
                    ret.Add(41035, "41035 : Return AVG Period");
                    ret.Add(41036, "41036 : Return Max Period");
                    ret.Add(41037, "41037 : Return Min Period");
                    ret.Add(41038, "41038 : Return AVG Current");
                    ret.Add(41039, "41039 : Charge Width");
                    ret.Add(41040, "41040 : Charge Period");
                    ret.Add(41041, "41041 : Output_Width");
                    ret.Add(41042, "41042 : Output Period");
                    ret.Add(41043, "41043 : Output Time");
                    ret.Add(41044, "41044 : Watchdogs Status");
                    ret.Add(41045, "41045 : Incursion Counts");
                    ret.Add(41047, "41047 : Factory Test Modes");
                    ret.Add(41048, "41048 : Test 1 Status");
                    ret.Add(41049, "41049 : Test 2 Status");
                    ret.Add(41050, "41050 : Test 3 Status");
                    ret.Add(41051, "41051 : Temp");
                    ret.Add(41052, "41052 : Humidity");
                    ret.Add(41053, "41053 : Incursion SP");
                    ret.Add(41054, "41054 : Out Ret Ratio");
                    ret.Add(41056, "41056 : Output Joules");
                    ret.Add(41057, "41057 : Return Joules");
                    ret.Add(41058, "41058 : Output MTD Counts");
                    ret.Add(41060, "41060 : Output YTD Counts");
                    ret.Add(41062, "41062 : Return MTD Counts");
                    ret.Add(41064, "41064 : Return YTD Counts");
                    ret.Add(41066, "41066 : Test Result");

                    // After its own group, Prometheus repeats the common system groups. Its error
                    // group has no SD read or write counters (40119, 40120), but it still lists
                    // FLASH and SD card detection.
                    ret.Add(d++, "-----------------------");
                    ret.Add(40131, "40131 : Cell Modem Enabled");
                    ret.Add(40132, "40132 : Cell Modem Detected");
                    ret.Add(40133, "40133 : CSQ Raw Value");
                    ret.Add(40134, "40134 : CSQ dBm Value");
                    ret.Add(40135, "40135 : SIM Error");
                    ret.Add(40136, "40136 : SIM Status");
                    ret.Add(40137, "40137 : Cell Network Status");
                    ret.Add(40138, "40138 : Cell Registration Status");
                    ret.Add(d++, "-----------------------");
                    ret.Add(40103, "40103 : RTC - Day");
                    ret.Add(40104, "40104 : RTC - Hour");
                    ret.Add(40105, "40105 : RTC - Minutes");
                    ret.Add(40102, "40102 : RTC - Month");
                    ret.Add(40106, "40106 : RTC - Seconds");
                    ret.Add(40101, "40101 : RTC - Year");
                    ret.Add(d++, "-----------------------");
                    ret.Add(40117, "40117 : Total DF Write Errors");
                    ret.Add(40118, "40118 : Total DF Read Errors");
                    ret.Add(40115, "40115 : Total Modbus Errors");
                    ret.Add(40116, "40116 : Total Modbus Exceptions");
                    ret.Add(d++, "-----------------------");
                    ret.Add(40110, "40110 : Uptime (High word)");
                    ret.Add(40109, "40109 : Uptime (Low word)");
                    ret.Add(d++, "-----------------------");
                    ret.Add(40144, "40144 : FLASH Detected");
                    ret.Add(40139, "40139 : SD Card Detected");
                    ret.Add(40140, "40140 : SD Card Type");
                    ret.Add(d++, "-----------------------");
                    ret.Add(40147, "40147 : Data Push Period");
                }
                else if (hwId == HardwareId.FX30 || hwId == HardwareId.CloudgateMini || hwId == HardwareId.CELIA)
                {
                    // FX30, CloudgateMini and CELIA share one list. Its AirVIbe entries occupy
                    // 40200-40210, the range where the all-registers list puts MB7389 Range at
                    // 40200.
                    ret.Add(40001, "40001 : Hardware Id");
                    ret.Add(40112, "40112 : Firmware Version");
                    ret.Add(40100, "40100 : RTU");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40103, "40103 : RTC - Day");
                    ret.Add(40104, "40104 : RTC - Hour");
                    ret.Add(40105, "40105 : RTC - Minutes");
                    ret.Add(40102, "40102 : RTC - Month");
                    ret.Add(40106, "40106 : RTC - Seconds");
                    ret.Add(40101, "40101 : RTC - Year");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40115, "40115 : Total Modbus Errors");
                    ret.Add(40116, "40116 : Total Modbus Exceptions");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40110, "40110 : Uptime (High word)");
                    ret.Add(40109, "40109 : Uptime (Low word)");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40134, "40134 : CSQ dBm Value");
                    ret.Add(40136, "40136 : SIM Status");
                    ret.Add(40138, "40138 : Cell Registration Status");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40147, "40147 : Data Push Period");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40200, "40200 : AirVIbe :: Temperature");
                    ret.Add(40201, "40201 : AirVIbe :: Humidity");
                    ret.Add(40202, "40202 : AirVIbe :: Battery");
                    ret.Add(40203, "40203 : AirVIbe :: SupplyVoltage");
                    ret.Add(40204, "40204 : AirVIbe :: Acceleration Axis 1 (RMS)");
                    ret.Add(40205, "40205 : AirVIbe :: Acceleration Axis 2 (RMS)");
                    ret.Add(40206, "40206 : AirVIbe :: Acceleration Axis 3 (RMS)");
                    ret.Add(40207, "40207 : AirVIbe :: Velocity Axis 1 (RMS)");
                    ret.Add(40208, "40208 : AirVIbe :: Velocity Axis 2 (RMS)");
                    ret.Add(40209, "40209 : AirVIbe :: Velocity Axis 3 (RMS)");
                    ret.Add(40210, "40210 : AirVIbe :: RSSI");
                    // The 100 general purpose registers 41000-41099 (#1 to #100), and the
                    // separator before them, are added only when firmwareVersion is at least 217.
                    // At 216 the branch ends at 40210.
                    if (firmwareVersion >= 217)
                    {
                        ret.Add(d++, "-----------------------");
                        //-----------------------
                        for (int i = 41000; i <= 41099; i++)
                        {
                            // One-based index: 41000 is #1 and 41099 is #100.
                            int j = (i - 41000) + 1;
                            ret.Add(i, string.Format("{0} : General Purpose Register #{1}", i, j));
                        }
                    }
                }
                else
                {
                    // Every other known hardware gets the full system set plus the 4xxxx DAQ2543
                    // groups. Unlike the all-registers list, it adds 40147 Data Push Period, omits
                    // 40200, and orders the error counters with the Modbus pair before the SD
                    // pair.
                    ret.Add(40100, "40100 : RTU");
                    ret.Add(40121, "40121 : Cell Modem Type");
                    ret.Add(40112, "40112 : Firmware Version");
                    ret.Add(40001, "40001 : Hardware Id");
                    ret.Add(40111, "40111 : Hardware Status");
                    ret.Add(40108, "40108 : Last Error Code");
                    ret.Add(40107, "40107 : Reboot Source");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40103, "40103 : RTC - Day");
                    ret.Add(40104, "40104 : RTC - Hour");
                    ret.Add(40105, "40105 : RTC - Minutes");
                    ret.Add(40102, "40102 : RTC - Month");
                    ret.Add(40106, "40106 : RTC - Seconds");
                    ret.Add(40101, "40101 : RTC - Year");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40117, "40117 : Total DF Write Errors");
                    ret.Add(40118, "40118 : Total DF Read Errors");
                    ret.Add(40115, "40115 : Total Modbus Errors");
                    ret.Add(40116, "40116 : Total Modbus Exceptions");
                    ret.Add(40119, "40119 : Total SD Write Errors");
                    ret.Add(40120, "40120 : Total SD Read Errors");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40110, "40110 : Uptime (High word)");
                    ret.Add(40109, "40109 : Uptime (Low word)");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40131, "40131 : Cell Modem Enabled");
                    ret.Add(40132, "40132 : Cell Modem Detected");
                    ret.Add(40133, "40133 : CSQ Raw Value");
                    ret.Add(40134, "40134 : CSQ dBm Value");
                    ret.Add(40135, "40135 : SIM Error");
                    ret.Add(40136, "40136 : SIM Status");
                    ret.Add(40137, "40137 : Cell Network Status");
                    ret.Add(40138, "40138 : Cell Registration Status");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40144, "40144 : FLASH Detected");
                    ret.Add(40139, "40139 : SD Card Detected");
                    ret.Add(40140, "40140 : SD Card Type");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40147, "40147 : Data Push Period");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40382, "40382 : DAQ2543 #1 CH00");
                    ret.Add(40383, "40383 : DAQ2543 #1 CH01");
                    ret.Add(40384, "40384 : DAQ2543 #1 CH02");
                    ret.Add(40385, "40385 : DAQ2543 #1 CH03");
                    ret.Add(40386, "40386 : DAQ2543 #1 CH04");
                    ret.Add(40387, "40387 : DAQ2543 #1 CH05");
                    ret.Add(40388, "40388 : DAQ2543 #1 CH06");
                    ret.Add(40389, "40389 : DAQ2543 #1 CH07");
                    ret.Add(40390, "40390 : DAQ2543 #1 CH08");
                    ret.Add(40391, "40391 : DAQ2543 #1 CH09");
                    ret.Add(40392, "40392 : DAQ2543 #1 CH10");
                    ret.Add(40397, "40397 : DAQ2543 #1 STATUS");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40399, "40399 : DAQ2543 #2 CH00");
                    ret.Add(40400, "40400 : DAQ2543 #2 CH01");
                    ret.Add(40401, "40401 : DAQ2543 #2 CH02");
                    ret.Add(40402, "40402 : DAQ2543 #2 CH03");
                    ret.Add(40403, "40403 : DAQ2543 #2 CH04");
                    ret.Add(40404, "40404 : DAQ2543 #2 CH05");
                    ret.Add(40405, "40405 : DAQ2543 #2 CH06");
                    ret.Add(40406, "40406 : DAQ2543 #2 CH07");
                    ret.Add(40407, "40407 : DAQ2543 #2 CH08");
                    ret.Add(40408, "40408 : DAQ2543 #2 CH09");
                    ret.Add(40409, "40409 : DAQ2543 #2 CH10");
                    ret.Add(40414, "40414 : DAQ2543 #2 STATUS");
                    ret.Add(d++, "-----------------------");
                    //-----------------------
                    ret.Add(40416, "40416 : DAQ2543 #3 CH00");
                    ret.Add(40417, "40417 : DAQ2543 #3 CH01");
                    ret.Add(40418, "40418 : DAQ2543 #3 CH02");
                    ret.Add(40419, "40419 : DAQ2543 #3 CH03");
                    ret.Add(40420, "40420 : DAQ2543 #3 CH04");
                    ret.Add(40421, "40421 : DAQ2543 #3 CH05");
                    ret.Add(40422, "40422 : DAQ2543 #3 CH06");
                    ret.Add(40423, "40423 : DAQ2543 #3 CH07");
                    ret.Add(40424, "40424 : DAQ2543 #3 CH08");
                    ret.Add(40425, "40425 : DAQ2543 #3 CH09");
                    ret.Add(40426, "40426 : DAQ2543 #3 CH10");
                    ret.Add(40431, "40431 : DAQ2543 #3 STATUS");
                }

                // This separator is added unconditionally, so it follows whichever group the
                // hardware branch ended with, including the 40210 entry when FX30-family firmware
                // is below 217.
                ret.Add(d++, "-----------------------");
                for (int i = 45000; i <= 45099; i++)
                {
                    // Same one-based numbering as the all-registers list: 45000 is #1 and 45099 is
                    // #100.
                    int j = (i - 45000) + 1;
                    ret.Add(i, string.Format("{0} : User Defined #{1}", i, j));
                }

                ret.Add(d++, "-----------------------");
                int cnt = 1;
                // Float entries again step by two over 45100-45198, numbered 1 to 50. This cnt is
                // declared inside this block, so its count does not carry over from the
                // all-registers block.
                for (int i = 45100; i <= 45199; i += 2)
                    ret.Add(i, string.Format("{0} : User Defined [FLOAT] #{1}", i, cnt++));
            }
            // For known hardware, a tag type matched by no block reaches here with the empty
            // dictionary created at the start.
            return ret;
        }
        #endregion
    }
}
