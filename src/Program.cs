/*
 * Loads the settings and then sends one result to one of four target databases, chosen by the
 * first argument. Settings are handled before the arguments are checked, so a run with no
 * arguments still creates a missing setting.xml and prints the timer values. The chosen sender
 * class gets its connection fields as static state before its update method runs. Whatever that
 * method returns is written to the console.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OCSResultSend
{
    static class Program
    {
        static void Main(string[] args)
        {
            #region 설정
            // When setting.xml is missing, saveSettings writes one from the current static values,
            // so LoadSettings below has a file to read.
            if (!File.Exists(Application.StartupPath + "\\setting.xml"))
            {
                ConfigInfo.saveSettings();
            }
            ConfigInfo.LoadSettings();
            Console.WriteLine("timer " + ConfigInfo._Timer);
            Console.WriteLine("backupDeleteIntevar " + ConfigInfo._backupDeleteIntevar);
            #endregion

            // With no arguments nothing is sent; the run only ensures and shows the settings.
            if (args.Length == 0)
            {
                return;
            }

            #region 결과 전송
            string sTarget = args[0];
            // Target names match case-sensitively and the argument counts must be exact. FILL and
            // ACKDB take 13: the name, four connection values and eight result fields. OCSDB takes
            // 15. JALMENEX takes 11, with a port and a tablespace. Any other case prints the usage
            // text.
            if (sTarget == "FILL" && args.Length == 13)
            {
                clsOCS_FILL.msServer = args[1];
                clsOCS_FILL.msServerID = args[2];
                clsOCS_FILL.msServerPwd = args[3];
                clsOCS_FILL.msCatalog = args[4];
                Console.WriteLine(clsOCS_FILL.mssqlUpdate(args[5], args[6], args[7], args[8], args[9], args[10], args[11], args[12]));
            }
            else if (sTarget == "ACKDB" && args.Length == 13)
            {
                clsOCS_ACKDB.msServer = args[1];
                clsOCS_ACKDB.msServerID = args[2];
                clsOCS_ACKDB.msServerPwd = args[3];
                clsOCS_ACKDB.msCatalog = args[4];
                Console.WriteLine(clsOCS_ACKDB.mssqlUpdate(args[5], args[6], args[7], args[8], args[9], args[10], args[11], args[12]));
            }
            else if (sTarget == "OCSDB" && args.Length == 15)
            {
                clsOCS_OCSDB.msServer = args[1];
                clsOCS_OCSDB.msServerID = args[2];
                clsOCS_OCSDB.msServerPwd = args[3];
                clsOCS_OCSDB.msCatalog = args[4];
                Console.WriteLine(clsOCS_OCSDB.mssqlUpdate(args[5], args[6], args[7], args[8], args[9], args[10], args[11], args[12], args[13], args[14]));
            }
            else if (sTarget == "JALMENEX" && args.Length == 11)
            {
                clsOCS_JALMENEX.msServer = args[1];
                clsOCS_JALMENEX.msServerPort = args[2];
                clsOCS_JALMENEX.msServerID = args[3];
                clsOCS_JALMENEX.msServerPwd = args[4];
                clsOCS_JALMENEX.msCatalog = args[5];
                clsOCS_JALMENEX.msTableSpace = args[6];
                Console.WriteLine(clsOCS_JALMENEX.Update(args[7], args[8], args[9], args[10]));
            }
            else
            {
                Console.WriteLine("usage: OCSResultSend.exe");
                Console.WriteLine("  FILL     server id pwd catalog REDT CHRT RIMG RMKK LOHI CHAM KSEQ HGCD");
                Console.WriteLine("  ACKDB    server id pwd catalog REDT CHRT RIMG RMKK LOHI CHAM KSEQ HGCD");
                Console.WriteLine("  OCSDB    server id pwd catalog REDT CHRT RIMG RMKK LOHI CHAM KSEQ HGCD CUCD WDAT");
                Console.WriteLine("  JALMENEX server port id pwd catalog tablespace CHDT KSEQ CHRT LOHI");
            }
            #endregion
        }
    }
}
