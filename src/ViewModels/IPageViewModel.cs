namespace N플레이스트래픽증가프로그램.ViewModels
{
    /// <summary>
    /// A page that MainWindowModel can show.
    /// </summary>
    public interface IPageViewModel
    {
        string Name { get; }
    }
}
