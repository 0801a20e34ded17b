// Stand-in for Infralution Licensing System: EvaluationMonitor and RegistryEvaluationMonitor. The first-use
// date is kept in the registry (Mono's own under Mono) under HKCU\Software\Infralution\Evaluation, one value
// per product (the entry assembly's name): "first-use ticks|last-use ticks|HMAC-SHA256(password)". Days are
// counted from the first-use date on the real clock. An entry that does not parse, whose HMAC does not match
// the password, or whose last use lies in the future (clock set back) makes the monitor Invalid.
using System;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace Infralution.Licensing.Forms
{
    public abstract class EvaluationMonitor
    {
        public DateTime FirstUseDate { get; protected set; }
        public DateTime LastUseDate { get; protected set; }
        public bool Invalid { get; protected set; }

        /// <summary>Calendar days since the first use, the first day counting as day 1.</summary>
        public int DaysInUse => Invalid ? 0 : (DateTime.Today - FirstUseDate.Date).Days + 1;
    }

    public class RegistryEvaluationMonitor : EvaluationMonitor
    {
        private const string KeyPath = @"Software\Infralution\Evaluation";
        private readonly string password;
        private readonly string valueName;

        public RegistryEvaluationMonitor(string password)
        {
            this.password = password ?? string.Empty;
            valueName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                DateTime now = DateTime.Now;
                object stored = key.GetValue(valueName);
                if (stored == null)
                {
                    FirstUseDate = now;
                    LastUseDate = now;
                    key.SetValue(valueName, Format(FirstUseDate, LastUseDate));
                    return;
                }
                if (!TryParse(stored as string, out DateTime first, out DateTime last) || first > last || last > now.AddMinutes(5))
                {
                    Invalid = true;
                    return;
                }
                FirstUseDate = first;
                LastUseDate = now;
                key.SetValue(valueName, Format(FirstUseDate, LastUseDate));
            }
        }

        private string Format(DateTime first, DateTime last)
        {
            string data = first.Ticks.ToString(CultureInfo.InvariantCulture) + "|" + last.Ticks.ToString(CultureInfo.InvariantCulture);
            return data + "|" + Sign(data);
        }

        private bool TryParse(string text, out DateTime first, out DateTime last)
        {
            first = last = DateTime.MinValue;
            string[] parts = text?.Split('|');
            if (parts == null || parts.Length != 3 || Sign(parts[0] + "|" + parts[1]) != parts[2])
                return false;
            if (!long.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out long f)
                || !long.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out long l)
                || f < DateTime.MinValue.Ticks || f > DateTime.MaxValue.Ticks || l < DateTime.MinValue.Ticks || l > DateTime.MaxValue.Ticks)
                return false;
            first = new DateTime(f);
            last = new DateTime(l);
            return true;
        }

        private string Sign(string data)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(password + "|" + valueName)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(data)));
        }
    }
}
