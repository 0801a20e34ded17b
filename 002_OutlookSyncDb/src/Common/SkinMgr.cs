/*
 * Picks and applies the application's skin. Form title-bar skinning is switched on or off, and
 * when the AutoSkin setting is on a seasonal skin name is chosen from today's date. Otherwise the
 * skin name saved in settings is applied.
 */
using System;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.UserSkins;

namespace OutlookSyncDb.Common
{
    public static class SkinMgr
    {
        const string Xmas = "Xmas 2008 Blue";
        const string Valentine = "Valentine";
        const string Pumpkin = "Pumpkin";
        const string Summer = "Summer 2008";
        const string McSkin = "McSkin";
        const string Spring = "Springtime";

        /// <summary>
        /// Only registers the bonus skin set; SetSkinStyle does not call it, so registration has to
        /// happen on its own.
        /// </summary>
        public static void RegisterSkins()
        {
            BonusSkins.Register();
        }

        public static void SetSkinStyle()
        {
            // Form skins are turned off only on Vista with DisableTitleBarSkin set; on every other
            // system or setting they are turned on.
            if (NativeVista.IsVista && Properties.Settings.Default.DisableTitleBarSkin)
            {
                DevExpress.Skins.SkinManager.DisableFormSkins();
            }
            else
            {
                DevExpress.Skins.SkinManager.EnableFormSkins();
            }

            string skinName = string.Empty;

            if (Properties.Settings.Default.AutoSkin)
            {
                DateTime startXmasDate = DateTime.MinValue;

                // Walks back from Dec 24 to the last Sunday on or before it, then sets the start
                // four weeks earlier. For example, if Dec 24 is a Wednesday the loop stops at i =
                // 21 and the start becomes Nov 23.
                for (int i = 24; i >= 1; i--)
                {
                    if (new DateTime(DateTime.Now.Year, 12, i).DayOfWeek == DayOfWeek.Sunday)
                    {
                        startXmasDate = new DateTime(DateTime.Now.Year, 12, i).AddDays(-28.0);
                        break;
                    }
                }

                // Because && binds tighter than ||, Xmas applies on Sundays from startXmasDate up
                // to Dec 26, or on any day of Dec 24 and 25, since the upper bound is midnight at
                // the start of Dec 26.
                if (DateTime.Now >= startXmasDate &&
                    DateTime.Now <= new DateTime(DateTime.Now.Year, 12, 26) &&
                    DateTime.Now.DayOfWeek == DayOfWeek.Sunday ||
                    DateTime.Now <= new DateTime(DateTime.Now.Year, 12, 26) &&
                    DateTime.Now >= new DateTime(DateTime.Now.Year, 12, 24))
                {
                    skinName = Xmas;
                }

                // Valentini
                if (DateTime.Now.Month == 2 && DateTime.Now.Day == 14)
                {
                    skinName = Valentine;
                }

                // Pumpkin
                if (DateTime.Now.Month == 10 && DateTime.Now.Day == 31)
                {
                    skinName = Pumpkin;
                }

                // Spring
                if (DateTime.Now.Month == 3 && DateTime.Now.Day == 20)
                {
                    skinName = Spring;
                }

                // Summer
                if (DateTime.Now.Month == 6 && DateTime.Now.Day == 21)
                {
                    skinName = Summer;
                }

                // Each later check overwrites skinName, but none of the tested days coincide, so
                // at most one seasonal name is set per day.
                if (DateTime.Now.Month == 2 && DateTime.Now.Day == 24)
                {
                    skinName = McSkin;
                }

            }

            // Empty when AutoSkin is off or no seasonal day matched, so the stored SkinName
            // setting is used.
            if (string.IsNullOrEmpty(skinName))
            {
                UserLookAndFeel.Default.SetSkinStyle(Properties.Settings.Default.SkinName);
            }
            else
            {
                UserLookAndFeel.Default.SetSkinStyle(skinName);
            }

        }
    }
}
