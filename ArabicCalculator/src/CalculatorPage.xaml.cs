/*
 * Runs a single-page calculator that keeps the typed entry in resultText using Western digits and
 * shows an Arabic-numeral rendering of it through ArabicResult and the result label. CurrentState
 * is a small state machine: 0 cleared, 1 first number, -2 operator chosen, 2 second number, 3
 * result shown. UpdateValueNumber routes each entry to FirstNumber or SecondNumber by that state,
 * and OnCalculate folds the two through CalculatorHelper.Calculate and keeps the result as the
 * next FirstNumber. Around this sit a memory value persisted in Preferences, theme switching,
 * interstitial ads, rating and share prompts, and analytics events sent through the Firebase
 * service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ArabicCalculator.Data;
using ArabicCalculator.Helper;
using Plugin.StoreReview;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculatorPage : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// First argument of every analytics event this page sends.
        /// </summary>
        private readonly string PageName = "Calculator";

        /// <summary>
        /// Package id handed to the store plugin for both the listing page and the review page.
        /// </summary>
        private readonly string AppId = "com.welmeria.arabiccalculator";

        public CalculatorPage()
        {
            InitializeComponent();
            BindingContext = this;
            // Read once from the current culture; every append, split and format call on this page
            // uses this string.
            DecSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // Puts the page into the cleared state 0, replacing the field's initial value of 1,
            // and empties every display.
            OnClear(this, null);
            ConvertButtonsToArabic(grid_calc);
            ShowMemory(AppPreferences.ShowMemory);
            // Ad setup runs off the UI thread, so page construction does not wait on it; preference
            // tracking sets a label, so it is handed back to the UI thread.
            Task.Run(() =>
            {
                SetupAdmob();
                Device.BeginInvokeOnMainThread(InitPreferences);
            });
        }

        /// <summary>
        /// Raises PropertyChanged under its own name via CallerMemberName. It is set true when
        /// btnGiftAds starts a load, and false when the ad arrives or the 7000 ms wait ends.
        /// </summary>
        public bool IsInterstitialBusy
        {
            get => isInterstitialBusy;
            set
            {
                isInterstitialBusy = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Created in InitPreferences; the handlers below that call SendEvent depend on that having
        /// run.
        /// </summary>
        private Services.Firebase firebaseEventTracker;

        private string DecSeparator;
        private bool isInterstitialBusy;

        private void SetupAdmob()
        {
            try
            {
                // Any failure to subscribe is swallowed, so the page still works without ads.
                MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialLoaded += Current_OnInterstitialLoaded;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each interstitial that finishes loading is shown at once and ends the busy state.
        /// </summary>
        private void Current_OnInterstitialLoaded(object sender, EventArgs e)
        {
            try
            {
                IsInterstitialBusy = false;
                MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
            }
            catch (Exception)
            {
            }
        }

        private void btnGiftAds_Clicked(object sender, EventArgs e)
        {
            try
            {
                MarcTron.Plugin.CrossMTAdmob.Current.LoadInterstitial(AppConstants.InterstitialId);

                IsInterstitialBusy = true;

                // The token cancels itself after 7000 ms.
                CancellationTokenSource adMobTimeout = new CancellationTokenSource(7000);

                Task.Run(() =>
                {
                    // The loop spins until the timeout cancels the token, then clears the busy
                    // flag in case no loaded event arrived to do it.
                    while (!adMobTimeout.Token.IsCancellationRequested)
                    {
                    }

                    IsInterstitialBusy = false;
                }, adMobTimeout.Token);
            }
            catch (Exception ex)
            {
                // The alert task is discarded because this handler is synchronous.
                _ = DisplayAlert("error", ex.Message, "ok");
            }
        }

        private void VibrateOnTouch()
        {
            try
            {
                // Exceptions are ignored, so a vibration failure never interrupts a key press.
                Vibration.Vibrate(TimeSpan.FromMilliseconds(10));
            }
            catch (Exception)
            {
            }
        }

        private async Task CheckIfNewerVersion()
        {
            try
            {
                // GetVersionNumber reports failure with the string "Error", which ends the check
                // silently.
                var version = await AndroidPlayStore.GetVersionNumber();
                if (version == "Error") return;

                var currentVersion = VersionTracking.CurrentVersion;
                // The versions are compared as plain strings; only an exact match skips the
                // prompt.
                if (version == currentVersion) return;

                // Text and background colours swap when CalcTheme is 1, so the message stays
                // readable against the snackbar's background.
                var message = new MessageOptions
                {
                    Foreground = AppPreferences.CalcTheme == 1 ? Color.White : Color.Black,
                    Font = Font.OfSize("FARegular", 20),
                    Message = "تم العثور على تحديثات جديدة"
                };
                var action = new SnackBarActionOptions
                {
                    ForegroundColor = Color.Green,
                    BackgroundColor = Color.Transparent,
                    Font = Font.OfSize("Times New Roman", 22),
                    Text = "تحديث",
                    Action = () => Task.CompletedTask
                };
                var actions = new List<SnackBarActionOptions>
                {
                    action
                };

                var snack = new SnackBarOptions
                {
                    MessageOptions = message,
                    Actions = actions,
                    Duration = TimeSpan.FromMilliseconds(5000),
                    BackgroundColor = AppPreferences.CalcTheme == 1 ? Color.Black : Color.White,
                    IsRtl = true
                };

                // The returned flag decides whether the store listing opens.
                var result = await this.DisplaySnackBarAsync(snack);
                if (result)
                {
                    CrossStoreReview.Current.OpenStoreListing(AppId);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The intro is not awaited, so the version check starts at the same time as the
            // intro's 2500 ms delay.
            _ = LoadIntroAsync();
            await CheckIfNewerVersion();
        }

        private void ConvertButtonsToArabic(Grid grid)
        {
            // Exact type checks are used, so subclasses of Button or Grid are neither converted
            // nor descended into; nested plain Grids are handled by recursion.
            foreach (View view in grid.Children)
            {
                if (view.GetType() == typeof(Button))
                {
                    var button = (Button)view;
                    button.Text = NumeralHelper.ToArabic(button.Text);
                }
                if (view.GetType() == typeof(Grid))
                {
                    ConvertButtonsToArabic((Grid)view);
                }
            }
        }

        private void InitPreferences()
        {
            try
            {
                // The memory label is filled here because the stored memory value is formatted for
                // display.
                lblMemoryValueAR.Text = MemoryValueAR;

                // Counts page constructions; LoadIntroAsync uses this count to decide when to show
                // its prompts.
                AppPreferences.CalcNOTO++;
                firebaseEventTracker = new Services.Firebase();
                firebaseEventTracker.SendEvent(PageName, "CalcNOTO", AppPreferences.CalcNOTO.ToString());

                // Overwritten with the current CalculatorHelper time on every call.
                AppPreferences.FirstInstallDate = CalculatorHelper.DateTimeNow();
                firebaseEventTracker.SendEvent(PageName, "FirstInstallDate", AppPreferences.FirstInstallDate);
            }
            catch (Exception)
            {
            }
        }

        private async Task LoadIntroAsync()
        {
            await Task.Delay(2500).ConfigureAwait(true);
            // With no rating yet, the prompts show on every launch; otherwise they show when the
            // launch count is a multiple of 4 + CalcRate. For example, CalcRate 1 gives launches
            // 5, 10, 15.
            if (AppPreferences.CalcRate == 0 || AppPreferences.CalcNOTO % (4 + AppPreferences.CalcRate) == 0)
            {
                await ShowMessageAsync("انقر هنا لتقييم التطبيق", 2200, btnStars).ConfigureAwait(true);
                await ShowMessageAsync("انقر هنا لمشاركة التطبيق", 2000, btnShare).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Borrows the memory label to show text for the wait time, enlarges the given button's
        /// font by 1.5, then puts back both the label's earlier text and the font size.
        /// </summary>
        public async Task ShowMessageAsync(string text, int wait = 1500, Button btnToColor = null)
        {
            if (btnToColor != null) btnToColor.FontSize *= 1.5;
            var originalText = lblMemoryValueAR.Text;
            lblMemoryValueAR.Text = text;
            await Task.Delay(wait);
            lblMemoryValueAR.Text = originalText;
            if (btnToColor != null) btnToColor.FontSize /= 1.5;
        }

        public async void OnStars(object sender, EventArgs e)
        {
            var prompt = "تقييم تطبيق";
            var message = "هل ترغب في تقييم تطبيق؟";
            var positiveButton = "نعم";
            var negativeButton = "إلغاء";

            var requestReview = await DisplayAlert(prompt, message, positiveButton, negativeButton);

            if (requestReview)
            {
                CrossStoreReview.Current.OpenStoreReviewPage(AppId);
                // Counted only when the user confirms, which lengthens the interval used by
                // LoadIntroAsync.
                AppPreferences.CalcRate++;
                firebaseEventTracker.SendEvent(PageName, "RatingClick", AppPreferences.CalcRate.ToString());
            }
        }

        private void OnUnlock(object sender, EventArgs e)
        {
        }

        private async void OnShare(object sender, EventArgs e)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = "https://play.google.com/store/apps/details?id=com.welmeria.arabiccalculator&hl=ar",
                Title = "مشاركة التطبيق"
            }).ConfigureAwait(false);

            // Incremented only after the share request's task completes.
            AppPreferences.CalcShare++;
            firebaseEventTracker.SendEvent(PageName, "ShareClick", AppPreferences.CalcShare.ToString());
        }

        private async void OnCopy(object sender, EventArgs e)
        {
            // Copies the Arabic rendering, not the raw Western-digit entry, and confirms in the
            // memory label.
            if (!ScreenIsEmpty)
            {
                await Clipboard.SetTextAsync(lblResultArabic.Text).ConfigureAwait(false);
                _ = ShowMessageAsync("تم نسخ القيمة");
            }
            else
            {
                _ = ShowMessageAsync("لا توجد قيمة متاحة للنسخ");
            }
        }

        /// <summary>
        /// Arabic, fully formatted form of the stored memory, used by the memory label.
        /// </summary>
        private string MemoryValueAR => NumeralHelper.ToArabic(NumeralHelper.FormatNumber(MemoryValueEN, DecSeparator, true));

        private decimal MemoryValueEN
        {
            // Stored as a string under "MemoryValueEN" with "0" as the default, so the value
            // survives restarts.
            get => NumeralHelper.ToDecimal(Preferences.Get("MemoryValueEN", "0"));

            set
            {
                Preferences.Set("MemoryValueEN", value.ToString());
                // Every write refreshes the memory label, including each += from the memory
                // buttons.
                lblMemoryValueAR.Text = MemoryValueAR;
            }
        }

        private void OnMemoryClear(object sender, EventArgs e)
        {
            MemoryValueEN = decimal.Zero;
            VibrateOnTouch();
        }

        private void OnMemOperation(object sender, EventArgs e)
        {
            // A pending second operand is first resolved through the equals button, so M+ acts on
            // the finished result.
            if (CurrentStateIsSecondNumber) OnCalculate(btnEqual, e);

            if (!ScreenIsEmpty)
            {
                // A button with StyleId "PlusMemory" adds; any other subtracts. With 5 shown and
                // memory at 2, M+ gives 7 and M- gives -3.
                var mOperation = ((Button)sender).StyleId.Equals("PlusMemory") ? 1 : -1;
                var CalcResult = CurrentValue * mOperation;
                MemoryValueEN += CalcResult;

                // Entering the result state makes the next digit start a new calculation.
                CurrentState = 3;

                firebaseEventTracker.SendEvent(PageName, "OnMemory", MemoryValueEN.ToString());
            }
        }

        private void OnRecallMem(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(MemoryValueAR))
            {
                resultText.Text = MemoryValueEN.ToString();

                // In the result state the page is cleared first; UpdateValueNumber below rewrites
                // the recalled value into the emptied entry.
                if (CurrentStateIsEqual) OnClear(sender, e);

                // From the cleared state the recalled value becomes the first operand; in the
                // operator state it goes to SecondNumber.
                if (CurrentStateIsClear) CurrentState = 1;

                UpdateValueNumber(MemoryValueEN.ToString());

                firebaseEventTracker.SendEvent(PageName, "OnMemoryRecall", MemoryValueEN.ToString());
            }
        }

        private void UpdateValueNumber(string number)
        {
            resultText.Text = number;
            // States 1 and 3 write the first operand; -2 and 2 write the second.
            if (CurrentState == 1 || CurrentState == 3)
                FirstNumber = number;
            else
                SecondNumber = number;
        }

        private void OnSelectOperator(object sender, EventArgs e)
        {
            if (CurrentStateIsClear) return;

            // Chaining: with 2 + 3 entered, pressing another operator first computes 5, which
            // becomes FirstNumber.
            if (CurrentStateIsSecondNumber) OnCalculate(sender, e);

            if (CurrentState > 0) ArabicResult = "";

            CalcStatus = NumeralHelper.ForceLTR(NumeralHelper.ToArabic(NumeralHelper.FormatNumber(NumeralHelper.ToDecimal(FirstNumber),
                                                                     DecSeparator, true)));

            // The button's text is kept as the operator symbol that CalculatorHelper.Calculate
            // receives.
            MathOperator = ((Button)sender).Text;

            UpdateOperatorOnscreen(MathOperator);

            // Negative state means an operator is waiting; the next digit or decimal flips it to 2
            // through ActivateCurrentState.
            CurrentState = -2;
        }

        private void UpdateOperatorOnscreen(string mOperator)
        {
            lblResultOperator.Text = mOperator;
        }

        private void OnClear(object sender, EventArgs e)
        {
            VibrateOnTouch();

            FirstNumber = "";
            SecondNumber = "";
            CurrentState = 0;
            resultText.Text = "";
            ArabicResult = "";
            CalcStatus = "";
            UpdateOperatorOnscreen("");
        }

        private bool CurrentStateIsOperator =>
            CurrentState == -2;

        public bool CurrentStateIsEqual =>
            CurrentState == 3;

        private bool CurrentStateIsSecondNumber =>
            CurrentState == 2;

        public bool CurrentStateIsClear =>
            CurrentState == 0;

        /// <summary>
        /// BoardIsEmpty looks at the raw entry, while ScreenIsEmpty looks at the rendered Arabic
        /// text.
        /// </summary>
        public bool BoardIsEmpty => string.IsNullOrEmpty(resultText.Text);

        public bool ScreenIsEmpty => string.IsNullOrEmpty(ArabicResult);

        public bool ScreenHasData => !ScreenIsEmpty;

        private bool SecondNumberIsEmpty => string.IsNullOrEmpty(SecondNumber);

        private bool HasOperator => MathOperator != null;

        public AppTheme CalcTheme
        {
            get => (AppTheme)AppPreferences.CalcTheme;
            // Setting the theme stores it, records TopGrid's current background colour as hex and
            // passes that colour to the platform status-bar service before notifying bindings.
            set
            {
                AppPreferences.CalcTheme = (int)value;
                AppPreferences.CalcThemeColorHex = TopGrid.BackgroundColor.ToHex();
                DependencyService.Get<Services.IStatusBar>().SetColor(TopGrid.BackgroundColor.ToHex(), value);
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Parsed from the raw Western-digit entry, never from the Arabic display.
        /// </summary>
        private decimal CurrentValue => NumeralHelper.ToDecimal(resultText.Text);
        private int _currentState = 1;

        public int CurrentState
        {
            get => _currentState;
            // Only CurrentStateIsEqual and CurrentStateIsClear are re-announced to bindings when
            // the state changes.
            set
            {
                _currentState = value;
                NotifyPropertyChanged(nameof(CurrentStateIsEqual));
                NotifyPropertyChanged(nameof(CurrentStateIsClear));
            }
        }

        public string FirstNumber { get; set; }
        public string SecondNumber { get; set; }
        public string MathOperator { get; set; }

        private string arabicResult = "";

        private string ArabicResult
        {
            get => arabicResult;
            // Writing here updates the result label and re-announces ScreenHasData, ScreenIsEmpty
            // and BoardIsEmpty.
            set
            {
                arabicResult = value;
                lblResultArabic.Text = arabicResult;
                ArResult_TextChanged();
            }
        }

        private string calcStatus = "";
        private string CalcStatus
        {
            get => calcStatus;
            set
            {
                calcStatus = value;
                // The stored value is passed through ForceLTR again when it is shown.
                lblCalcStatus.Text = NumeralHelper.ForceLTR(calcStatus);
                CalcStatus_TextChanged();
            }
        }

        private void ArResult_TextChanged()
        {
            NotifyPropertyChanged(nameof(ScreenHasData));
            NotifyPropertyChanged(nameof(ScreenIsEmpty));
            NotifyPropertyChanged(nameof(BoardIsEmpty));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void CalcStatus_TextChanged()
        {
        }

        /// <summary>
        /// Optionally wipes the entry, turns a pending operator state into its positive entry state
        /// (-2 becomes 2), and drops back to the cleared state with no operator when both operands
        /// and the entry are empty.
        /// </summary>
        private void ActivateCurrentState(bool clearResult)
        {
            if (clearResult) resultText.Text = "";

            if (CurrentState < 0)
                CurrentState *= -1;

            if (string.IsNullOrWhiteSpace(FirstNumber) &&
                string.IsNullOrWhiteSpace(SecondNumber) &&
                string.IsNullOrWhiteSpace(resultText.Text))
            {
                MathOperator = "";
                CurrentState = 0;
            }
        }

        private void OnSelectNumber(object sender, EventArgs e)
        {
            // Caps an entry at 15 characters; the operator and result states pass because the next
            // digit starts a fresh number.
            if (resultText.Text?.Length >= 15 && CurrentState > 0 && !CurrentStateIsEqual) return;

            if (CurrentStateIsEqual) OnClear(sender, e);

            if (CurrentStateIsClear) CurrentState = 1;

            // Digit buttons show Arabic numerals, so their text is mapped back to Western digits
            // before it is appended.
            var inputValue = NumeralHelper.ToEnglish(((Button)sender).Text);

            // A lone "0" or a waiting operator clears the entry first, so typing 5 after "0" gives
            // "5" rather than "05".
            if (resultText.Text == "0" || CurrentState < 0)
            {
                ActivateCurrentState(true);
            }

            resultText.Text += inputValue;

            var newResultValue = NumeralHelper.ParseZeros(resultText.Text);

            UpdateValueNumber(newResultValue);
        }

        /// <summary>
        /// Renders the raw entry into ArabicResult, using the full formatting only in the result
        /// state.
        /// </summary>
        private void ResultText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (BoardIsEmpty)
            {
                ArabicResult = "";
                return;
            }

            if (CurrentStateIsEqual)
            {
                ArabicResult = NumeralHelper.ToArabic(NumeralHelper.FormatNumber(CurrentValue,
                                                      DecSeparator, true));
                return;
            }

            // Whole numbers are formatted directly from their parsed value.
            if (!resultText.Text.Contains(DecSeparator))
            {
                ArabicResult = NumeralHelper.ToArabic(NumeralHelper.FormatNumber(CurrentValue, DecSeparator, false));
            }
            else
            {
                // For a decimal, only the integer part is formatted numerically, while the
                // fraction is converted as typed. "12.50" keeps its trailing zero, and "12." still
                // shows the separator while the user is typing.
                var parts = resultText.Text.Split(DecSeparator.ToCharArray()[0]);

                var integerPart = NumeralHelper.FormatNumber(NumeralHelper.ToDecimal(parts[0]), DecSeparator, false);

                integerPart = NumeralHelper.ToArabic(integerPart);

                var fractionPart = NumeralHelper.ToArabic(parts[1]);

                ArabicResult = $"{integerPart}{NumeralHelper.ForceLTR(NumeralHelper.ToArabic(DecSeparator))}{fractionPart}";
            }
        }

        private async void ResultAr_Copy(object sender, EventArgs e)
        {
            await Clipboard.SetTextAsync(lblResultArabic.Text);
        }

        private void OnDecimal(object sender, EventArgs e)
        {
            if (resultText.Text.Length >= 15 && CurrentState > 0) return;

            // After an operator, the second operand starts as "0" plus the separator; SecondNumber
            // is updated when the next digit arrives.
            if (CurrentStateIsOperator)
            {
                ActivateCurrentState(true);
                resultText.Text = $"0{DecSeparator}";
                return;
            }

            // A second separator is ignored because this branch needs the entry to have none, and
            // the result-state branch below is the only other path that acts.
            if (!resultText.Text.Contains(DecSeparator) && !CurrentStateIsEqual)
            {
                if (BoardIsEmpty)
                    resultText.Text = $"0{DecSeparator}";
                else
                    resultText.Text += DecSeparator;
                return;
            }

            if (CurrentStateIsEqual)
            {
                OnClear(sender, e);
                resultText.Text = $"0{DecSeparator}";
                return;
            }
        }

        /// <summary>
        /// Deletes one character from the raw input. ActivateCurrentState then returns to the
        /// cleared state if nothing is left.
        /// </summary>
        private void OnBack(object sender, EventArgs e)
        {
            if (ScreenIsEmpty) return;

            // Backspace on a result first clears the page, so there is nothing left to trim.
            if (CurrentStateIsEqual) OnClear(sender, e);

            VibrateOnTouch();

            var result = NumeralHelper.TrimLastCharacter(resultText.Text);

            UpdateValueNumber(result);

            ActivateCurrentState(false);
        }

        private void OnPercent(object sender, EventArgs e)
        {
            // Percent does nothing on an empty page or on a shown result.
            if (BoardIsEmpty && ScreenIsEmpty || CurrentStateIsEqual) return;
            var input = CurrentValue / new decimal(100);
            if (CurrentStateIsSecondNumber)
            {
                // For + and -, the percent is taken of the first operand: 200 + 10% gives 20, so
                // the result is 220. For × or ÷ it stays a fraction, so 200 × 10% uses 0.1 and
                // gives 20.
                if (MathOperator.Equals("+") || MathOperator.Equals("-"))
                {
                    input *= NumeralHelper.ToDecimal(FirstNumber);
                }
            }
            UpdateValueNumber(input.ToString());
            // During the second operand, percent also completes the calculation; that is why
            // OnCalculate also accepts "%".
            if (CurrentStateIsSecondNumber) OnCalculate(sender, e);
        }

        private void OnCalculate(object sender, EventArgs e)
        {
            // Nothing is computed without an operator and a non-empty second operand, or while the
            // page is cleared or already showing a result.
            if (CurrentStateIsClear) return;

            if (CurrentStateIsEqual) return;

            if (!HasOperator) return;

            if (SecondNumberIsEmpty) return;

            var inputValue = ((Button)sender).Text;

            var calcStatus = "";

            // Set before the entry is rewritten, so ResultText_TextChanged formats the result in
            // its full result-state form.
            CurrentState = 3;

            // The "a op b" status line is built only for equals or percent; when chained from an
            // operator button it stays empty.
            if (inputValue.Equals("=") || inputValue.Equals("%"))
            {
                VibrateOnTouch();

                UpdateOperatorOnscreen("=");

                var num1 = NumeralHelper.FormatNegativeNumber(NumeralHelper.ForceLTR(NumeralHelper.ToArabic(NumeralHelper.FormatNumber(NumeralHelper.ToDecimal(FirstNumber), DecSeparator, true))), true);
                var num2 = NumeralHelper.FormatNegativeNumber(NumeralHelper.ForceLTR(NumeralHelper.ToArabic(NumeralHelper.FormatNumber(NumeralHelper.ToDecimal(SecondNumber), DecSeparator, true))), true);

                if (!HasOperator)
                    calcStatus = num1;
                else
                    calcStatus = $"{num1} {MathOperator} {num2}";

                CalcStatus = calcStatus;
            }

            var result = CalculatorHelper.Calculate(NumeralHelper.ToDecimal(FirstNumber),
                                                  NumeralHelper.ToDecimal(SecondNumber), MathOperator, out string errorMessage);

            if (errorMessage.Length <= 0)
            {
                resultText.Text = NumeralHelper.FormatNumber(result, DecSeparator, true);

                ResultText_TextChanged(sender, null);

                // The result becomes the first operand, which makes chaining such as 2 + 3 + 4
                // work.
                FirstNumber = result.ToString();
                SecondNumber = "";

                firebaseEventTracker.SendEvent(PageName, "Calculation", FirstNumber);
            }
            else
            {
                //Clear screen
                OnClear(sender, e);

                // OnClear reset the state to 0, so the status and error text are written back here
                // and the final line restores state 3. The next digit then starts over.
                CalcStatus = calcStatus;

                ArabicResult = "  " + errorMessage;

                firebaseEventTracker.SendEvent(PageName, "Exception", errorMessage);
            }

            CurrentState = 3;
        }

        private void btnMemory_Clicked(object sender, EventArgs e)
        {
            ShowMemory(!AppPreferences.ShowMemory);
        }

        private void btnLightDarkTheme_Clicked(object sender, EventArgs e)
        {
            VibrateOnTouch();

            CalcTheme = ThemeHelper.Switch(CalcTheme);
        }

        private void OnPlusMinus(object sender, EventArgs e)
        {
            if (CurrentStateIsClear) return;

            // Sign changes are ignored on an empty entry, a lone "0", or while an operator is
            // waiting.
            if (resultText.Text == "0" || BoardIsEmpty || CurrentState < 0) return;

            var result = (CurrentValue * -1).ToString();

            UpdateValueNumber(result);
        }

        private void ShowMemory(bool show = true)
        {
            // The visibility choice is persisted, so the constructor restores it on the next
            // launch.
            AppPreferences.ShowMemory = show;
            MemoryGrid.IsVisible = show;
        }
    }
}
