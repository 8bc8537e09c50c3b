/*
 * Two plain data classes; TestB extends TestA with a public string field.
 */
namespace MatchThree
{
    public class TestA
    {
        public string stringA { get; set; }
    }

    public class TestB : TestA
    {
        public string stringB;
    }
}
