/*
 * Starts the monitor program: prepares it, lets command-line handling end the run early,
 * initializes, and shows the monitor list only when the licence check passes.
 */
using TORVITRA.Core;

using TORVITRA.Core.UI;

using TORVITRA.Core.UI.Auxiliaries;



using System;

using System.Reflection;



namespace Filesaver.Monitor {



    static class Zprogram {



        [STAThread]

        static void Main( string[] args ) {

            AppsPreparation.Preparation( Assembly.GetExecutingAssembly(),UIlevels.Two, true, CompanyTools.AppGUID_FS );

            // A true result ends the run before initialization.
            if ( CLI.Examine( args ) )

                return;

            AppTools.AppInit( "{89DE4DB6-0300-4332-B050-823AF66B94FE}" );

            WD.Shw( "","",0,true );

            if ( !AppTools.MonitorHasLic() )

                return;

            new MonitorList().Shw();

            }

        }



    }
