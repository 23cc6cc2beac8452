namespace FenbeVo
{
    /// <summary>
    /// The sign-in service's reply; its field name follows the service's JSON.
    /// </summary>
    class AuthToken
    {
        public string access_token { get; set; }
    }
}
