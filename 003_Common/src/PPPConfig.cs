/*
 * Serialisable settings holder grouping the REST and updater sections.
 */
using System;

namespace Common
{
    [Serializable]
    public class PPPConfig
    {
        public RestConfig RestConfig
        {
            get
            {
                return this.restConfig;
            }
            set
            {
                this.restConfig = value;
            }
        }

        /// <summary>
        /// Both sections start as new instances, so a freshly created config returns null for them
        /// only if a setter assigns null.
        /// </summary>
        private RestConfig restConfig = new RestConfig();

        public UpdaterConfig UpdaterConfig
        {
            get
            {
                return this.updateConfig;
            }
            set
            {
                this.updateConfig = value;
            }
        }
        private UpdaterConfig updateConfig = new UpdaterConfig();
    }
}
