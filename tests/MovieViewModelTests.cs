/*
 * Checks MovieViewModel: loading rows with XmlSerializer, the formatted values its getters give
 * back, and the PropertyChanged events its setters raise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ListBoxPerformance;
using Xunit;

namespace Tests
{
    public class MovieViewModelTests
    {
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";

        [Fact]
        public void LoadReadsRowsWithXmlSerializerAndSkipsRanking()
        {
            string xml = "<ArrayOfMovieViewModel><MovieViewModel><Title>Faust</Title><Duration>6420</Duration>"
                + "<Genre>Fantasy</Genre><Ranking>3</Ranking></MovieViewModel></ArrayOfMovieViewModel>";

            List<MovieViewModel> movies = (List<MovieViewModel>)new XmlSerializer(typeof(List<MovieViewModel>)).Deserialize(new StringReader(xml));

            MovieViewModel movie = Assert.Single(movies);
            Assert.Equal("Fantasy", movie.Genre);
            // A Duration of 6420 seconds is 107 minutes, which shows as "1h 47min".
            Assert.Equal("1h 47min", movie.Duration);
            // The XML gives Ranking 3, yet the loaded value stays 0, so deserialization does not
            // set Ranking.
            Assert.Equal(0, movie.Ranking);
        }

        [Fact]
        public void ShowFormatsTitleDurationAndPosterOnTheFirstRead()
        {
            MovieViewModel movie = new MovieViewModel { Title = "Nosferatu", Duration = "5400", Base64Image = Png };
            MovieViewModel unknown = new MovieViewModel { Duration = "N/A", Base64Image = "" };

            // Title is given back in upper case.
            Assert.Equal("NOSFERATU", movie.Title);
            // 5400 seconds is 90 minutes, which shows as "1h 30min".
            Assert.Equal("1h 30min", movie.Duration);
            Assert.Equal(Convert.FromBase64String(Png), movie.Bitmap.Bytes);
            // A second read returns the same object, so the bitmap is built from Base64Image only
            // once and then kept.
            Assert.Same(movie.Bitmap, movie.Bitmap);
            // A Duration that is not a number, such as "N/A", comes back unchanged.
            Assert.Equal("N/A", unknown.Duration);
            // An empty Base64Image gives a null Bitmap instead of an error.
            Assert.Null(unknown.Bitmap);
        }

        [Fact]
        public void SettersNotifyUnderTheirPropertyNamesOnlyWhenTheValueChanges()
        {
            string[] names = { "Duration", "Year", "Title", "Rating", "AudienceRating", "Genre", "Cast", "Director" };
            MovieViewModel movie = new MovieViewModel();
            List<string> changed = new List<string>();

            movie.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            foreach (string name in names)
            {
                // Each setter is called through reflection with "1". The expected list then needs
                // exactly one event per property, under its own name, in the order set.
                typeof(MovieViewModel).GetProperty(name).SetValue(movie, "1");
            }

            // Setting Rating to the value it already holds must raise no event, or the lists would
            // differ.
            movie.Rating = "1";

            Assert.Equal(names, changed);
        }
    }
}
