// Stand-in for the Unity player (see README): the host that loads the start scene and runs the
// frame loop. Commands come on standard input, one a line (README, "Commands").
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace FENVALIX.Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var player = new Player(Console.Out);
            player.Start();
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!player.Quit)
            {
                if (lines.TryTake(out string line, 0))
                    player.Execute(line);
                else if (lines.IsCompleted)
                    break;
                else
                    player.RunFrames(1);
            }
            return 0;
        }
    }
}
