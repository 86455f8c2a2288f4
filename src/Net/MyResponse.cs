/*
 * Holds the values read from a web response as plain settable properties with no logic: string
 * fields carry raw text such as cookies, tokens and the body, while Result can carry any object.
 */
namespace DorlaTor.Net
{
    public class MyResponse
    {
        public string Cookies { get; set; }
        public string Location { get; set; }
        public string Message { get; set; }
        public string idsrvXsrf { get; set; }
        public string AccessToken { get; set; }
        public string IdToken { get; set; }
        public string TokenType { get; set; }
        public string ExpiresIn { get; set; }
        public string Scope { get; set; }
        public string State { get; set; }
        public string SessionState { get; set; }
        public string Body { get; set; }
        public object Result { get; set; }
    }
}
