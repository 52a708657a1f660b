// Reads the movie list named on the command line and prints one line a movie, as its rows show it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ListBoxPerformance;

namespace Movies
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<MovieViewModel>));

            using (Stream file = File.OpenRead(args[0]))
            {
                foreach (MovieViewModel movie in (List<MovieViewModel>)serializer.Deserialize(file))
                {
                    int posterBytes = movie.Bitmap == null ? 0 : movie.Bitmap.Bytes.Length;

                    Console.WriteLine("{0} ({1}), {2}, {3}, rated {4}, poster {5} bytes", movie.Title, movie.Year, movie.Duration, movie.Genre, movie.Rating, posterBytes);
                }
            }
        }
    }
}
