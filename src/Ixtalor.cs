using System;

namespace FenbeVo
{
    /// <summary>
    /// The session state and the platform addresses. The addresses come from the settings
    /// IXTALOR_BASE_URL and IXTALOR_ACCOUNT_URL, with the platform's own hosts as defaults.
    /// </summary>
    static class Ixtalor
    {
        public static bool LoggedIn { get; set; } = false;
        public static readonly string BaseURL = Environment.GetEnvironmentVariable("IXTALOR_BASE_URL") ?? "https://api.dorlavan.com";
        public static readonly string AccountURL = Environment.GetEnvironmentVariable("IXTALOR_ACCOUNT_URL") ?? "https://account.dorlavan.com";
    }
}
