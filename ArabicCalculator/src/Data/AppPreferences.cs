/*
 * Persists settings and counters through Xamarin.Essentials Preferences, with each static property
 * reading and writing a key equal to its own name, so renaming a property loses its stored value.
 * When nothing is stored, getters return defaults: zero for counters, today's date for the ad-free
 * date, theme 1, a light grey hex color and memory hidden.
 */
using System;
using Xamarin.Essentials;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace ArabicCalculator.Data
{
    public class AppPreferences : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public static int CalcNOTO
        {
            get { return Preferences.Get(nameof(CalcNOTO), 0); }
            set { Preferences.Set(nameof(CalcNOTO), value); }
        }
        public static int CalcShare
        {
            get { return Preferences.Get(nameof(CalcShare), 0); }
            set { Preferences.Set(nameof(CalcShare), value); }
        }

        public static DateTime UntilDateWithoutAds
        {
            get
            {
                // With no stored value this returns midnight of today, so the default is never
                // later than the current time.
                return Preferences.Get(nameof(UntilDateWithoutAds), DateTime.Now.Date);
            }
            set
            {

                Preferences.Set(nameof(UntilDateWithoutAds), value);

            }
        }

        public static int SavedRewardRemainingDays
        {
            get
            {
                return Preferences.Get(nameof(SavedRewardRemainingDays), 0);
            }
            set
            {
                Preferences.Set(nameof(SavedRewardRemainingDays), value);

            }
        }

        public static int CalcRate
        {
            get { return Preferences.Get(nameof(CalcRate), 0); }
            set { Preferences.Set(nameof(CalcRate), value); }
        }

        public static string FirstInstallDate
        {
            // The default is the string CalculatorHelper.DateTimeNow returns at read time, so an
            // unsaved value reads as the current moment.
            get { return Preferences.Get(nameof(FirstInstallDate), CalculatorHelper.DateTimeNow()); }
            set
            {
                // Write-once guard: the value is stored only while the getter still yields its
                // default, that is, when nothing is saved yet or the stored string equals the
                // current DateTimeNow result; later sets are ignored.
                if (FirstInstallDate == CalculatorHelper.DateTimeNow())
                {
                    Preferences.Set(nameof(FirstInstallDate), value);
                }
            }
        }
        public static string LastOpenedDate
        {
            get { return Preferences.Get(nameof(LastOpenedDate), CalculatorHelper.DateTimeNow()); }
            // Unlike FirstInstallDate, every set overwrites the stored value.
            set { Preferences.Set(nameof(LastOpenedDate), value); }
        }

        public static int CalcTheme
        {
            get { return Preferences.Get(nameof(CalcTheme), 1); }
            set { Preferences.Set(nameof(CalcTheme), value); }
        }

        public static string CalcThemeColorHex
        {
            get { return Preferences.Get(nameof(CalcThemeColorHex), "#ECECEC"); }
            set { Preferences.Set(nameof(CalcThemeColorHex), value); }
        }
        public static bool ShowMemory
        {
            get { return Preferences.Get(nameof(ShowMemory), false); }
            set { Preferences.Set(nameof(ShowMemory), value); }
        }

    }


  
}
