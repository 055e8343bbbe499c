/*
 * Carries an optional Exception as a public field, left null by the constructor.
 */
using System;

namespace BacklinkRefresh.Types.Interface
{
    public class GeneratingProgressEventArgs
    {
        public Exception Exception;
        public GeneratingProgressEventArgs()
        {

        }
    }
}
