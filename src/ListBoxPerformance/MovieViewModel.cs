/*
 * Holds one movie's details as bindable properties on a LoopingListDataItem. When a setter stores
 * a new value, it raises PropertyChanged through the base class. Three values are converted when
 * they are first read and then cached: the Base64 image text is decoded into a BitmapImage, the
 * duration in seconds becomes hours-and-minutes text, and the title is upper-cased. For the
 * duration and the title, the converted text replaces the raw field, and a flag stops a second
 * conversion. Ranking and Bitmap are marked XmlIgnore, so XmlSerializer leaves them out.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Telerik.Windows.Controls.LoopingSelector;

namespace ListBoxPerformance
{
    /// <summary>
    /// Most setters follow one pattern: an equal value is ignored, and otherwise the field is
    /// stored and PropertyChanged is raised with the property's name.
    /// </summary>
    public class MovieViewModel : LoopingListDataItem
    {
        #region Fields

        private string movieTitle;
        private string movieRating;
        private string movieGenre;
        private string audienceRating;
        private string cast;
        private string director;
        private string year;
        private string duration;
        /// <summary>
        /// Raw image text that the Bitmap getter decodes; it is only read while the bitmap field is
        /// still null.
        /// </summary>
        private string base64Image;
        private int ranking;

        /// <summary>
        /// Cache for the decoded image, filled on the first read of Bitmap.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage bitmap;

        /// <summary>
        /// Once true, Duration is returned as stored, so a duration is only ever converted once.
        /// </summary>
        private bool durationFormatted = false;
        /// <summary>
        /// Once true, Title is returned as stored without being upper-cased again.
        /// </summary>
        private bool titleFormatted = false;

        #endregion

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public MovieViewModel() {}

        #region Public properties

        [XmlIgnore]
        public int Ranking
        {
            get
            {
                return this.ranking;
            }

            set
            {
                if (this.ranking == value)
                {
                    return;
                }

                this.ranking = value;
                this.OnPropertyChanged("Ranking");
            }
        }

        [XmlIgnore]
        public System.Windows.Media.Imaging.BitmapImage Bitmap
        {
            get
            {
                // Decodes the image only on the first read, and only if Base64Image has text.
                // Later reads return the cached bitmap. Setting Bitmap to null allows a fresh
                // decode on the next read.
                if (this.bitmap == null && !string.IsNullOrEmpty(this.base64Image))
                {
                    byte[] imageBytes = Convert.FromBase64String(this.base64Image);

                    System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                    // Loads the image from an in-memory stream over the decoded bytes.
                    bitmap.SetSource(new MemoryStream(imageBytes));

                    this.bitmap = bitmap;
                }

                return this.bitmap;
            }

            set
            {
                if (this.bitmap == value)
                {
                    return;
                }

                this.bitmap = value;
                this.OnPropertyChanged("Bitmap");
            }
        }

        public string Duration
        {
            get
            {
                if (!this.durationFormatted)
                {
                    // "N/A" is kept as it is; any other text must be whole seconds, since it goes
                    // through int.Parse.
                    if (this.duration == "N/A")
                    {
                        this.durationFormatted = true;
                    }
                    else
                    {
                        TimeSpan timeSpan = TimeSpan.FromSeconds(int.Parse(this.duration));
                        // For example, "7260" seconds becomes a TimeSpan of 2 hours and 1 minute,
                        // which is formatted as "2h 1min" and written back over the raw field.
                        this.duration = string.Format("{0}h {1}min", timeSpan.Hours, timeSpan.Minutes);
                        this.durationFormatted = true;
                    }
                }

                return this.duration;
            }

            set
            {
                if (this.duration == value)
                {
                    return;
                }

                this.duration = value;

                this.OnPropertyChanged("Duration");
            }
        }

        public string Year
        {
            get
            {
                return this.year;
            }

            set
            {
                if (this.year == value)
                {
                    return;
                }

                this.year = value;

                this.OnPropertyChanged("Year");
            }
        }

        public string Title
        {
            get
            {
                if (!this.titleFormatted)
                {
                    // The upper-cased text overwrites the stored title, so the conversion happens
                    // once and later reads are cheap.
                    this.movieTitle = this.movieTitle.ToUpper();
                    this.titleFormatted = true;
                }

                return this.movieTitle;
            }

            set
            {
                if (this.movieTitle == value)
                {
                    return;
                }
                
                this.movieTitle = value;

                this.OnPropertyChanged("Title");
            }
        }

        public string Rating
        {
            get
            {
                return this.movieRating;
            }

            set
            {
                if (this.movieRating == value)
                {
                    return;
                }

                this.movieRating = value;

                this.OnPropertyChanged("Rating");
            }
        }

        public string AudienceRating
        {
            get
            {
                return this.audienceRating;
            }

            set
            {
                if (this.audienceRating == value)
                {
                    return;
                }

                this.audienceRating = value;

                this.OnPropertyChanged("AudienceRating");
            }
        }

        public string Genre
        {
            get
            {
                return this.movieGenre;
            }
            
            set
            {
                if (this.movieGenre == value)
                {
                    return;
                }

                this.movieGenre = value;

                this.OnPropertyChanged("Genre");
            }
        }

        public string Cast
        {
            get
            {
                return this.cast;
            }
            
            set
            {
                if (this.cast == value)
                {
                    return;
                }

                this.cast = value;

                this.OnPropertyChanged("Cast");
            }
        }

        public string Director
        {
            get
            {
                return this.director;
            }
            
            set
            {
                if (this.director == value)
                {
                    return;
                }

                this.director = value;

                this.OnPropertyChanged("Director");
            }
        }

        public string Base64Image
        {
            get
            {
                return this.base64Image;
            }
            
            set
            {
                // Has no equality check and raises no notification. A changed string only affects
                // Bitmap if no image has been decoded yet.
                this.base64Image = value;
            }
        }

        #endregion
    }
}
