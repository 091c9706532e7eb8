/*
 * Defines a ProfilerConfig subclass that holds one private native session handle, and marks the
 * assembly CLS-compliant.
 */
using System;
using Wellemex.Wrappers.Profiles;
[assembly: CLSCompliant(true)]

namespace Wellemex.Wrappers.Profiles
{
    public class CrossSectionProfilerConfig : Profiles.ProfilerConfig
    {
			private Wellemex.CliWrapperTools.NativeSessionHandle m_config;
    }
}
