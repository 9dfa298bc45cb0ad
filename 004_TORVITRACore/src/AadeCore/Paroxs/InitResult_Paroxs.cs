/*
 * Carries an initialization status and a message together; both are set once through the
 * constructor and are fixed afterwards because the setters are private.
 */
namespace TORVITRA.Core.AadeCore.Paroxs
{
        public sealed class InitResult_Paroxs
        {
                #region Constructors

                public InitResult_Paroxs(InitStatus_Paroxs status, string msg)
                {
                        Status = status;
                        Msg = msg;
                }

                #endregion

                #region Properties

                public InitStatus_Paroxs Status { get; private set; }
                public string Msg { get; private set; }

                #endregion
        }
}
