using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ArabicCalculator.Helper
{
    public static class AndroidPlayStore
    {
        /// <summary>
        /// The version shown on the app's Play Store details page, or "Error" when the lookup fails.
        /// The page's address is the PLAY_STORE_URL setting, the Play Store's own by default.
        /// </summary>
        public static async Task<string> GetVersionNumber()
        {
            try
            {
                var url = Environment.GetEnvironmentVariable("PLAY_STORE_URL") ?? "https://play.google.com/store/apps/details";
                using (var client = new HttpClient())
                {
                    var page = await client.GetStringAsync($"{url}?id=com.welmeria.arabiccalculator&hl=en");
                    var match = Regex.Match(page, @"Current Version</div><span[^>]*>([^<]+)</span>");
                    return match.Success ? match.Groups[1].Value.Trim() : "Error";
                }
            }
            catch (Exception)
            {
                return "Error";
            }
        }
    }
}
