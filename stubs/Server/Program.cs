// Stand-in for the app's backend server (see README). Placeholder until its issue lands.
namespace FENVALIX.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            System.Console.WriteLine("backend stand-in: not ready yet");
            return 0;
        }
    }
}
