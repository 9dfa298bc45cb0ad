/*
 * Decodes the command-line arguments and dispatches on their command number: 901 initializes the
 * app and runs the settings form, and anything else reports not-found.
 */
using TORVITRA.Core;
using TORVITRA.Core.UI;

namespace Filesaver.Monitor
  {
  internal static class CLI
    {
    internal static bool Examine( string[] args )
      {
      args = CLItools.ArgsDec(args);
      // Null decoded arguments return false before any dispatch.
      if ( args is null )
        {
        return false;
        }
      switch ( CLItools.CLInum(args) )
        {
        case 901:
          AppTools.AppInit("{E702DC51-091A-4768-92A5-3618EA3194E1}");
          FormTools.RunWD(new FilesaverStgs());
          return true;
        default:
          CLItools.CLInotFoundMsg(args, true, true);
          return false;
        }
      }
    }
  }
