/*
 * Builds one text P1 telegram from powers in kW, counters in kWh and a tariff number, then appends
 * its CRC. getTelegram formats each value with fixed digits and fills them into a fixed template
 * that ends in '!'. It then passes that text to cal_crc_full_message, whose four hex digits and a
 * CRLF close the telegram.
 */
using System;
using System.Text;

namespace P1Simulator
{
    internal static class TelegramBE
    {
        public static string getTelegram(double Consumption, double Injection, double CountC1, double CountC2, double CountI1, double CountI2, int Tariff)
        {
            // Invariant culture keeps '.' as the decimal sign whatever the regional settings;
            // "00.000" gives, for example, 1.8 kW as "01.800".
            string consumptionKw = Consumption.ToString("00.000", System.Globalization.CultureInfo.InvariantCulture);
            string injectionKw = Injection.ToString("00.000", System.Globalization.CultureInfo.InvariantCulture);
            // Current is taken at a fixed 230 V; for example, 2.3 kW gives 10 A, written "010.00".
            double current = (Consumption + Injection) * 1000 / 230;
            string currentA = current.ToString("000.00", System.Globalization.CultureInfo.InvariantCulture);
            // Local time as yyMMddHHmmss followed by the letter S.
            string timestamp = DateTime.Now.ToString("yyMMddHHmmss") + "S";
            // Pads to six integer digits; for example, 12.923 kWh becomes "000012.923".
            string kwhC1 = CountC1.ToString("000000.000", System.Globalization.CultureInfo.InvariantCulture);
            string kwhC2 = CountC2.ToString("000000.000", System.Globalization.CultureInfo.InvariantCulture);
            string kwhI1 = CountI1.ToString("000000.000", System.Globalization.CultureInfo.InvariantCulture);
            string kwhI2 = CountI2.ToString("000000.000", System.Globalization.CultureInfo.InvariantCulture);
            string tariffCode = Tariff.ToString("0000");

            string message = "/FLU5\\253770234_A\r\n\r\n0-0:96.1.4(50216)\r\n0-0:96.1.1(3153414731313030303031343439)\r\n0-0:1.0.0("+timestamp+")\r\n1-0:1.8.1("+kwhC1+"*kWh)\r\n1-0:1.8.2("+kwhC2+"*kWh)\r\n1-0:2.8.1("+kwhI1+"*kWh)\r\n1-0:2.8.2("+kwhI2+"*kWh)\r\n0-0:96.14.0("+tariffCode+")\r\n1-0:1.7.0("+consumptionKw+"*kW)\r\n1-0:2.7.0("+injectionKw+"*kW)\r\n1-0:21.7.0(00.000*kW)\r\n1-0:22.7.0(00.000*kW)\r\n1-0:32.7.0(230.0*V)\r\n1-0:31.7.0("+currentA+"*A)\r\n0-0:96.3.10(1)\r\n0-0:17.0.0(999.9*kW)\r\n1-0:31.4.0(999*A)\r\n0-0:96.13.0()\r\n0-1:24.1.0(003)\r\n0-1:96.1.1(37464C4F32313139313135363930)\r\n0-1:24.4.0(1)\r\n0-1:24.2.3(220511154943S)(00000.002*m3)\r\n!";
            // The CRC covers all text up to and including '!' and is appended right after it.
            message = message + cal_crc_full_message(message) + "\r\n";
            return message;
        }

        private static string cal_crc_full_message(string message)
        {
            int crc16 = 0x0000;
            int l = message.Length;
            int j;
            int i = 0;

            // ASCII CRC algorithm 
            byte[] ByteArray = Encoding.ASCII.GetBytes(message);

            foreach (byte b in ByteArray)
            {
                Console.WriteLine(b);
            }

            // CRC-16 with the reflected polynomial 0xA001 and start value 0. Each byte is XORed
            // into the low end, then each of eight right shifts XORs 0xA001 when the dropped bit
            // was 1.
            while (l-- > 0)
            {
                crc16 ^= ByteArray[i++];
                for (j = 8; j != 0; j--)
                {
                    if ((crc16 & 0x0001) != 0)
                    {
                        crc16 >>= 1;
                        crc16 ^= 0xA001;
                    }
                    else
                    {
                        crc16 >>= 1;
                    }
                }
            }

            // Four uppercase hex digits, zero-padded.
            var ret = $"{crc16:X4}";
            Console.WriteLine(ret);
            return ret;
        }
    }
}
