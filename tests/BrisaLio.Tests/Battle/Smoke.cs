using Xunit;
namespace BrisaLio.Tests.Battle
{
    public class Smoke { [Fact] public void Runs() { Assert.True(true); } }
}
