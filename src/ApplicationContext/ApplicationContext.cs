/*
 * Holds the one shared instance that owns every sub-context, so all code reaching Instance sees
 * the same configuration, language, user, thread and counter state.
 */
using System;

namespace MzCommon.ApplicationContext
{
  public sealed class ApplicationContext
  {
    /// <summary>
    /// Lazy in its default thread-safe mode runs the private constructor once, even if threads race
    /// on first access.
    /// </summary>
    private static readonly Lazy<ApplicationContext> lazy = new Lazy<ApplicationContext>(() => new ApplicationContext());
    public static ApplicationContext Instance => lazy.Value;

    public Internationalization InternationalizationContext = new Internationalization();
    public LicensedEnterprise LicensedEnterpriseContext = new LicensedEnterprise();
    /// <summary>
    /// Inside this namespace Version names the namespace's own class ahead of System.Version, so
    /// this field holds that class.
    /// </summary>
    public Version VersionContext = new Version();
    public Config ConfigContext = new Config();
    public Debug DebugContext = new Debug();
    public Name NameContext = new Name();
    public User UserContext = new User();
    public ThreadItem ThreadContext = new ThreadItem();
    public Counter CounterContext = new Counter();

    private ApplicationContext()
    {
    }
  }
}
