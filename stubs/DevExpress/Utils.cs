// Stand-in for DevExpress.Utils: argument guard and the command base.
using System;

namespace DevExpress.Utils
{
  public static class Guard
  {
    public static void ArgumentNotNull(object value, string name)
    {
      if (value == null)
        throw new ArgumentNullException(name);
    }
  }
}

namespace DevExpress.Utils.Commands
{
  public abstract class Command
  {
    public void Execute()
    {
      ExecuteCore();
    }

    protected abstract void ExecuteCore();
  }
}
