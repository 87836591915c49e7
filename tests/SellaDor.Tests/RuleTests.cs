using System.Collections.Generic;

using SellaDor.Extensions;

using Xunit;

namespace SellaDor.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, each group in one test.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void IsA_MatchesAnOpenGenericInterfaceThatTheTypeImplements()
        {
            Assert.True(typeof(Dictionary<string, int>).IsA(typeof(IDictionary<,>)));
            Assert.False(typeof(List<int>).IsA(typeof(IDictionary<,>)));
        }
    }
}
