namespace CalnoRix
{
    /// <summary>
    /// RestartOptions 更新後アプリケーションの再アクティブ方式 (SmartUpdate.Restart)
    /// </summary>
    public enum RestartOptions
    {
    }
}
