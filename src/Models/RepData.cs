namespace N플레이스트래픽증가프로그램.Models
{
    /// <summary>
    /// A member server reply: resultData is whether the action succeeded, and data carries what a
    /// successful login (the member code) or certificate request (the number) returns.
    /// </summary>
    public class RepData
    {
        public object resultData { get; set; }
        public string data { get; set; }
    }
}
