// Stand-in for the Helpshift SDK (in-app support: the FAQ and the player's details sent with a question).
// The FAQ is not there: the calls keep nothing and show nothing.
using System.Collections.Generic;

namespace Helpshift
{
    public class HelpshiftSdk
    {
        static readonly HelpshiftSdk instance = new HelpshiftSdk();

        public static HelpshiftSdk getInstance() { return instance; }

        public void install() { }
        public void setUserIdentifier(string identifier) { }
        public void setNameAndEmail(string name, string email) { }
        public void updateMetaData(Dictionary<string, object> metaData) { }
        public void showFAQs() { }
    }
}
