/*
 * Starts a Game, then runs each standard-input line through it until input ends or
 * Application.QuitRequested is set; output is UTF-8.
 */
using System;
using System.Text;
using UnityEngine;

namespace DinoDungeonExample
{
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            var game = Game.Start();
            string line;
            while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
            {
                game.Run(line);
            }
        }
    }
}
