/*
 * Runs the single MadBoxing game and disposes of it once Run returns.
 */
namespace MadBoxing
{
    static class Program
    {
        static void Main()
        {
            using (MadBoxing game = MadBoxing.Instance)
            {
                game.Run();
            }
        }
    }
}
