namespace N플레이스트래픽증가프로그램.Models
{
    /// <summary>
    /// The member who logged in; memCode is the member's index on the server.
    /// </summary>
    public class MemberInfo
    {
        public string memCode { get; set; }
    }
}
