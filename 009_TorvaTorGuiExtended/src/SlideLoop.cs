/*
 * Plays a looping slideshow in a fixed 960×380 picture box by chaining animated transitions: each
 * image is held, slid out to the left, swapped and slid back in. ImagesPath, combined with the
 * portable and multi-language flags, gives ImagesFinalPath. On load, outside the designer,
 * ReLoadSlideImages fills the image list from that folder and the first image is shown. Start
 * rebuilds the chain through Reload and BuildTransitions and runs it, and the last transition's
 * completion calls Start again, so the show repeats. The static threadLock is shared by every
 * SlideLoop instance and keeps a chain from starting while one is marked running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Transitions;
using Color = System.Drawing.Color;
using System.Threading;
using TorvaTor.Tools;

namespace TorvaTor.Gui.Extended
{
    public partial class SlideLoop : UserControl
    {
        /// <summary>
        /// Durations are in milliseconds, so one cycle per image takes 2000 + 1500 + 400 + 1500 =
        /// 5400 ms.
        /// </summary>
        private ITransitionType _initialPause = new TransitionType_Linear(2000);
        private ITransitionType _moveOut = new TransitionType_Acceleration(1500);
        private ITransitionType _imageChange = new TransitionType_Linear(400);
        private ITransitionType _moveIn = new TransitionType_Deceleration(1500);
        private Transitions.Transition[] _transitionList;
        private Transitions.Transition _transitionTmp;
        /// <summary>
        /// True until the first BuildTransitions call, which then skips image 0 because
        /// SlideLoop_Load already shows it.
        /// </summary>
        private bool _firstTime = true;
        private string _imagesPath;
        private string _imagesFinalPath;
        private string _imageExtension;
        private List<string> _imagesPathList;
        private bool _multiLanguage = true;
        private bool _portableMode = true;
        /// <summary>
        /// Static, so it is shared by all instances. Start sets it before running a chain and only
        /// Transition_Ended clears it.
        /// </summary>
        protected static bool threadLock;
        private bool _stopLock;
        /// <summary>
        /// This constant will help to know the fixed names of folders in which
        /// the application will be generated portable
        /// </summary>
        private const string RESOURCES_FOLDER = "resources";

        #region SlideLoop STUFF

        /// <summary>
        /// SlideLoop
        /// </summary>
        public SlideLoop ()
        {
            this.InitializeComponent ();
        }

        /// <summary>
        /// SlideLoop
        /// </summary>
        /// <param name="imagesPath"></param>
        /// <param name="imageExtensionFilter"></param>
        public SlideLoop (string imagesPath, string imageExtensionFilter,
            bool multiLanguage = true, bool portable = false) : this ()
        {
            _imageExtension = imageExtensionFilter;
            _multiLanguage = multiLanguage;
            _portableMode = portable;
            // The folder is worked out from the two flags, so it is set after them.
            this.ImagesPath = imagesPath;
        }

        ~SlideLoop ()
        {
            _initialPause = null;
            _moveOut = null;
            _imageChange = null;
            _moveIn = null;
            _transitionTmp = null;
            _transitionList = null;
            this.Dispose ();
        }

        private void SlideLoop_Load (object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Skipped in the designer, so the image folder isn't read there.
                this.ReLoadSlideImages ();
            }

            // Only an image that exists is shown. With an empty list, the picture box keeps the
            // ImageLocation set in InitializeComponent.
            if (_imagesPathList != null && _imagesPathList.Count > 0 &&
                _imagesPathList[0].PathExists ())
            {
                this.pictureBox.ImageLocation = _imagesPathList[0];
            }
        }

        private void Transition_Ended (object sender, Transition.Args e)
        {
            // Clears the lock and calls Start, which rebuilds the chain and runs it again, closing
            // the loop. The rebuild now starts from index 0, since _firstTime is false. DoEvents
            // lets queued window messages be handled before the next pass.
            this.Stop ();
            Application.DoEvents ();
            threadLock = false;
            this.Start ();
        }

        #endregion//EVENTS

        #region Metodos STUFF

        /// <summary>
        /// This method create the transitions to be executed in the slideloop
        /// </summary>
        internal void BuildTransitions ()
        {
            int i = 0;
            if (_imagesPathList != null)
            {
                // Index 0 is skipped only on the first build, and only with more than one image.
                // With a single image it stays in, so that image still gets its cycle.
                if (_firstTime && _imagesPathList.Count > 1)
                {
                    i++;
                }

                List<Transitions.Transition> newChainTransition =
                new List<Transitions.Transition> ();
                _transitionList = null;

                for (
                    ; i < _imagesPathList.Count; i++)
                {
                    // Paths that no longer exist add no transitions.
                    if (_imagesPathList[i].PathExists ())
                    {
                        // Initial pause
                        _transitionTmp = new Transition (_initialPause);
                        // Animating Left to its current value moves nothing and just spends 2000
                        // ms, acting as the pause. Left is read when the chain is built, and after
                        // a finished cycle it is 0.
                        _transitionTmp.add (pictureBox, "Left", pictureBox.Left);
                        newChainTransition.Add (_transitionTmp);

                        // Move out
                        _transitionTmp = new Transition (_moveOut);
                        // With the 960-pixel-wide picture box, Left goes to -962, two pixels
                        // beyond fully off the left edge.
                        _transitionTmp.add (pictureBox, "Left", -(pictureBox.Width + 2));
                        newChainTransition.Add (_transitionTmp);

                        // Change image
                        _transitionTmp = new Transition (_imageChange);
                        // The new image path is applied while the box is off-screen, so the swap
                        // itself isn't seen.
                        _transitionTmp.add (pictureBox, "ImageLocation", _imagesPathList[i]);
                        newChainTransition.Add (_transitionTmp);

                        // Move In
                        _transitionTmp = new Transition (_moveIn);
                        // Slides back to Left 0 using the decelerating type, mirroring the
                        // accelerating exit.
                        _transitionTmp.add (pictureBox, "Left", 0);
                        newChainTransition.Add (_transitionTmp);
                    }
                }
                _transitionList = newChainTransition.ToArray ();
                if (_transitionList != null && _transitionList.Length != 0)
                {
                    // Only the final transition is hooked, so Transition_Ended fires once per full
                    // pass over the images. With no existing images, nothing is hooked.
                    _transitionList[_transitionList.Length - 1]
                        .TransitionCompletedEvent +=
                        Transition_Ended;
                }
                // Set Lockers
                if (_firstTime)
                {
                    _firstTime = false;
                }
            }
        }

        /// <summary>
        /// This method starts the transitions in slideloop
        /// </summary>
        public void Start ()
        {
            _stopLock = false;
            Reload ();
            // While any instance's chain is marked running, Reload still rebuilds this instance's
            // list, but nothing is started.
            if (!threadLock)
            {
                threadLock = true;
                Transitions.Transition.runChain (_transitionList);
            }
        }

        /// <summary>
        /// This method stops the transitions in slideloop
        /// </summary>
        public void Stop ()
        {
            _stopLock = false;
        }

        /// <summary>
        /// This method will reload the slideloop with its new changes
        /// </summary>
        public void Reload ()
        {
            this.BuildTransitions ();
        }

        /// <summary>
        /// Reload slide images
        /// </summary>
        public void ReLoadSlideImages ()
        {
            // Re-reads the folder into a new list. The running chain sees the change only at its
            // next BuildTransitions.
            this._imagesPathList = new List<string> (FileTools.GetFilePathsFromFolder (this.ImagesFinalPath, this.ImageExtension));
        }

        #endregion//METODOS

        #region SlideLoop PROPERTIES

        /// <summary>
        /// ImageExtension - Image Extension
        /// </summary>
        public string ImageExtension
        {
            get
            {
                // A null, empty or blank extension falls back to *.jpg, and that default is
                // stored.
                if (string.IsNullOrWhiteSpace(_imageExtension))
                {
                    _imageExtension = "*.jpg";
                }
                return _imageExtension;
            }
            set
            {
                _imageExtension = value;
            }
        }

        /// <summary>
        /// ImagesPath - the path to slide images
        /// </summary>
        public string ImagesPath
        {
            get
            {
                return _imagesPath;
            }
            set
            {
                // In portable mode the segments are the current directory, resources, didyouknow,
                // then value. Otherwise they are value, resources, didyouknow, so value comes
                // first in one case and last in the other.
                _imagesFinalPath = _portableMode
                    ? Environment.CurrentDirectory.PathsCombine(
                        RESOURCES_FOLDER, "didyouknow", value)
                    : value.PathsCombine(
                        RESOURCES_FOLDER, "didyouknow");
                // Appends the lower-cased two-letter UI language, for example en for an English
                // UI, as the last segment.
                if (_multiLanguage)
                {
                    _imagesFinalPath = _imagesFinalPath.PathsCombine(
                        Thread.CurrentThread.CurrentUICulture
                            .TwoLetterISOLanguageName.ToLower()
                        );
                }
                // ImagesFinalPath is computed from the flags at assignment time, so changing
                // MultiLanguage or PortableMode later leaves it unchanged until ImagesPath is set
                // again.
                _imagesPath = value;

            }
        }

        /// <summary>
        /// ImagesFinalPath - the final path to slide images
        /// </summary>
        public string ImagesFinalPath
        {
            get
            {
                return _imagesFinalPath;
            }
        }

        /// <summary>
        /// MultiLanguage - MultiLanguage
        /// </summary>
        public bool MultiLanguage
        {
            get
            {
                return _multiLanguage;
            }
            set
            {
                _multiLanguage = value;
            }
        }

        /// <summary>
        /// PortableMode - PortableMode
        /// </summary>
        public bool PortableMode
        {
            get
            {
                return _portableMode;
            }
            set
            {
                _portableMode = value;
            }
        }

        #endregion//PROPIEDADES
    }
}
