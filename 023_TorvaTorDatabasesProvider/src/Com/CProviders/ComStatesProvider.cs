using System;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComStatesProvider : TableProvider<ComStatesEntity>
    {
        internal ComStatesProvider(DataBaseProvider provider) : base(provider, TableNames.com_states)
        {
        }

        public ComStatesEntity GetRowById(long idState)
        {
            return First(s => s.ID == idState);
        }

        /// <summary>
        /// The state with this name (case ignored), or null.
        /// </summary>
        public ComStatesEntity GetStateByDescription(string description)
        {
            return First(s => string.Equals(s.StateDescription, description, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The state of user.ini's DefaulStateIsoCode, else the first state; null without states.
        /// </summary>
        public ComStatesEntity GetDefaultState()
        {
            string iso = SettingsProvider.User.Ini.GetValue(UserIniValues.DEFAULT_STATE_ISOCODE);
            return First(s => string.Equals(s.ISOStateCode, iso, StringComparison.OrdinalIgnoreCase)) ?? First(s => true);
        }
    }
}
