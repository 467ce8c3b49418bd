namespace Allabex.Core.Utils
{
  /// <summary>
  /// Режим редактирования отчета
  /// </summary>
  public enum ReportEditMode
  {
    Report,
    SubReport
  }
}
