/*
 * Checks that Int32Collection keeps added integers in order, counts them and indexes them.
 */
using ALVIRIO.Common.Entity;
using Xunit;

namespace ALVIRIO.Tests.CommonEntity
{
    public class Int32CollectionTests
    {
        [Fact]
        public void KeepsSeparatorsInOrder()
        {
            Int32Collection seps = new Int32Collection();
            seps.Add(40);
            seps.Add(120);
            int sum = 0;
            // Folding as sum*1000 + x makes order matter: 0, then 40, then 40120, whereas 120 then
            // 40 would give 120040.
            foreach (int x in seps) sum = sum * 1000 + x;
            Assert.Equal(2, seps.Count);
            Assert.Equal(40120, sum);
            Assert.Equal(120, seps[1]);
        }
    }
}
