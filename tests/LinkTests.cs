/*
 * Xunit tests that read link attributes back from two private static marker methods by reflection
 * and check the stored type, method name and parameter types. One test resolves the linked method
 * itself, and another expects a query by the base attribute type to return both concrete link
 * attributes.
 */
using System;
using System.Linq;
using System.Reflection;
using EldaZo.LinkAttributes;
using Xunit;

public class LinkTests
{
    [AnalysisCallLink(typeof(Math), "Round", typeof(double), typeof(int))]
    [AnalysisCallerLink(typeof(LinkTests), "Caller")]
    static void Marked() { }

    [AnalysisLinkBase(typeof(Math), "Abs", typeof(long))]
    static void BaseMarked() { }

    /// <summary>
    /// The marker methods are private and static, so the lookup needs both NonPublic and Static
    /// flags.
    /// </summary>
    static MethodInfo Member(string name) =>
        typeof(LinkTests).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);

    [Fact]
    public void CallLinkReadsBackAndFindsTheMethod()
    {
        var link = Member(nameof(Marked)).GetCustomAttribute<AnalysisCallLinkAttribute>();
        Assert.Equal(typeof(Math), link.Type);
        Assert.Equal("Round", link.Method);
        Assert.Equal(new[] { typeof(double), typeof(int) }, link.Parameters);
        // Math.Round(double, int) returns double, so this passes only if the stored parameters
        // select that overload.
        Assert.Equal(typeof(double), link.Type.GetMethod(link.Method, link.Parameters).ReturnType);
    }

    [Fact]
    public void CallerLinkWithoutParametersHasEmptyArray()
    {
        var link = Member(nameof(Marked)).GetCustomAttribute<AnalysisCallerLinkAttribute>();
        Assert.Equal(typeof(LinkTests), link.Type);
        Assert.Equal("Caller", link.Method);
        // With no parameter types given, the caller link is expected to expose an empty array, not
        // null.
        Assert.NotNull(link.Parameters);
        Assert.Empty(link.Parameters);
    }

    [Fact]
    public void BaseLinkReadsBackAndFindsDerivedLinks()
    {
        var link = Member(nameof(BaseMarked)).GetCustomAttribute<AnalysisLinkBaseAttribute>();
        Assert.Equal(typeof(Math), link.Type);
        Assert.Equal("Abs", link.Method);
        Assert.Equal(new[] { typeof(long) }, link.Parameters);
        var kinds = Member(nameof(Marked)).GetCustomAttributes<AnalysisLinkBaseAttribute>().Select(l => l.GetType());
        // Ordinal sorting makes the check independent of the order reflection returns attributes
        // in; "AnalysisCallLink" sorts before "AnalysisCallerLink" because 'L' (0x4C) is below 'e'
        // (0x65).
        Assert.Equal(new[] { typeof(AnalysisCallLinkAttribute), typeof(AnalysisCallerLinkAttribute) }, kinds.OrderBy(t => t.Name, StringComparer.Ordinal));
    }
}
