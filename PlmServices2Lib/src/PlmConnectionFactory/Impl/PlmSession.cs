
/*
 * Wraps native PLM_session records as read-only IPlmSession objects whose id and location are
 * copied once, when each wrapper is built.
 */
namespace PlmServices2Lib.PlmConnectionFactory.Impl {
    internal class PlmSession : IPlmSession {

        private string _Location;
        private string _SessionId;

        /// <summary>
        /// Id and Location are read once here, so later changes to plmSession do not show through
        /// this wrapper.
        /// </summary>
        internal PlmSession(PlmServices2Lib.NativeClasses.PLM_session plmSession) {
            this._SessionId = plmSession.Id;
            this._Location = plmSession.Location;
        }


        /// <summary>
        /// Returns a new array of equal length, wrapping the elements in order; a null array or
        /// null element throws.
        /// </summary>
        internal static IPlmSession[] ConvertArray(PlmServices2Lib.NativeClasses.PLM_session[] plmSessions) {
            IPlmSession[] tmp = new IPlmSession[plmSessions.Length];
            for (int i = 0; i < plmSessions.Length; i++)
                tmp[i] = new PlmSession(plmSessions[i]);
            return tmp;
        }

        public string Location {
            get { return this._Location; }
        }

        public string Id {
            get { return this._SessionId; }
        }
    }
}
