/*
 * Sets the application-wide DevExpress skin, optionally replacing the requested skin with a
 * seasonal skin chosen from the current local date. The date checks only pick a skin name. The
 * single SetSkinStyle call at the end applies either that name or, when nothing matched or
 * autoskin is off, the given skinname.
 */
using DevExpress.LookAndFeel;
using System;


namespace OutlookSyncDb.Common
{
    public static class SkinMgrOld
    {
        private const string Xmas = "Xmas 2008 Blue";
        private const string Valentine = "Valentine";
        private const string Pumpkin = "Pumpkin";
        private const string Summer = "Summer 2008";
        private const string McSkin = "McSkin";
        private const string Spring = "Springtime";

        public static void SetSkinStyle(bool autoskin, string skinname)
        {
            string skin = System.String.Empty;

            if(autoskin)
            {
                DateTime christmas = new DateTime();
                // The 18th to the 24th of December always include a Sunday, so the loop always
                // sets christmas within seven steps. Going back 28 days from that Sunday gives the
                // start of the Sunday window. For example, if the 24th is a Wednesday, the loop
                // stops at the 21st.
                for (int i = 24; i >= 1; i--)
                {
                    if (new DateTime(DateTime.Now.Year, 12, i).DayOfWeek == DayOfWeek.Sunday)
                    {
                        christmas = new DateTime(DateTime.Now.Year, 12, i).AddDays(-28);
                        break;
                    }
                }

                bool isChristmasSunday = false;
                if(DateTime.Now >= christmas)
                {
                    if(DateTime.Now <= new DateTime(DateTime.Now.Year, 12, 26))
                    {
                        if(DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                        {
                            isChristmasSunday = true;
                        }
                    }
                }

                // Sundays from that start onward count, as does the period from the 24th. The
                // fixed-day checks below fall on different days from each other and from this
                // window, so at most one rule changes the skin.
                if(isChristmasSunday
                    || (DateTime.Now <= new DateTime(DateTime.Now.Year, 12, 26)
                    && DateTime.Now >= new DateTime(DateTime.Now.Year, 12, 24)))
                {
                    skin = SkinMgrOld.Xmas;
                }

                if (DateTime.Now.Month == 2)
                {
                    if(DateTime.Now.Day == 14)
                    {
                        skin = SkinMgrOld.Valentine;
                    }
                }

                if (DateTime.Now.Month == 10)
                {
                    if (DateTime.Now.Day == 31)
                    {
                        skin = SkinMgrOld.Pumpkin;
                    }
                }

                if (DateTime.Now.Month == 3)
                {
                    if (DateTime.Now.Day == 20)
                    {
                        skin = SkinMgrOld.Spring;
                    }
                }

                if (DateTime.Now.Month == 6)
                {
                    if (DateTime.Now.Day == 21)
                    {
                        skin = SkinMgrOld.Summer;
                    }
                }

                if (DateTime.Now.Month == 2)
                {
                    if (DateTime.Now.Day == 24)
                    {
                        skin = SkinMgrOld.McSkin;
                    }
                }
            }


            // An empty name means no seasonal match or autoskin off, so the skin name passed in is
            // applied.
            if(string.IsNullOrEmpty(skin))
            {
                UserLookAndFeel.Default.SetSkinStyle(skinname);
            }
            else
            {
                UserLookAndFeel.Default.SetSkinStyle(skin);
            }
            
        }
    }
}
