namespace NOPELDJEKGCBNJGIGHLHNDMAPKHBFPLCPHNB
{
  /// <summary>
  /// This internal interface has three stages: Initialize, Run and Shutdown.
  /// </summary>
  internal interface ILifecycle
  {
    void Initialize();

    void Run();

    void Shutdown();
  }
}
