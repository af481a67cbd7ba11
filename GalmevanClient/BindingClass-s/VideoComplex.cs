/*
 * Bindable wrapper that pairs a complex's static info with its latest polled state and a model
 * code fixed at construction. The model code decides which of two views is visible and which rule
 * judges the complex as working: the first model defers to the state's own check, and the second
 * needs only a camera connection. The comparer matches complexes by Info alone, so DataService
 * treats a fetched list whose only differences are states as unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using GalaSoft.MvvmLight;

namespace GalmevanClient.BindingClass_s
{
    public class VideoComplex:ViewModelBase
    {
        public const string Model1 = "УСВК-0-220";
        public const string Model2 = "УПВК-0-220";

        private VideoComplexInfo                _complexInfo;
        private VideoComplexState               _complexState;
        private string _model;

        public VideoComplex(VideoComplexInfo complexInfo, VideoComplexState complexState, int model)
        {
            _complexInfo = complexInfo;
            _complexState = complexState;
            _model = Switcher(model);
        }

        public VideoComplexInfo Info 
        { 
            get{ return _complexInfo;} 
            set
            {
                if ( value == _complexInfo) return;
                
                _complexInfo = value;
                RaisePropertyChanged("Info"); 
            }   
        }

        public VideoComplexState ComplexState 
        { 
            get
            {
                return _complexState;
            } 
            set 
            {
                if (value == _complexState) return;
                
                _complexState = value;
                RaisePropertyChanged("ComplexState");
            } 
        }
        public string Model 
        { 
            get 
            {
                return _model;
            } 
        }

        public Visibility VisibilityFirstView
        {
            get
            {
                if (_model == Model1)
                {
                    return Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed, so the inactive view still reserves its layout
                    // space.
                    return Visibility.Hidden;
                }
            }
        }
        public Visibility VisibilitySecondView
        {
            get
            {
                if (_model == Model2)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Judges the currently stored state; compare it with IsWorking(state) to tell whether a
        /// new state would change the outcome.
        /// </summary>
        public bool IsWorking()
        {
            if (_model == Model1)
            {
                return _complexState.IsWorking();
            }
            if (_model == Model2)
            {
                if (_complexState.CameraConnection == false)
                    return false;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Applies the same rule to a candidate state without storing it; DataService compares this
        /// result with IsWorking() before assigning ComplexState, to detect a flip between working
        /// and not working.
        /// </summary>
        public bool IsWorking(VideoComplexState state) 
        {
            if (_model == Model1)
            {
                return state.IsWorking();
            }
            if (_model == Model2)
            {
                if (state.CameraConnection == false)
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps the numeric model id to a model code: 1 gives Model1, 2 gives Model2, and anything
        /// else (0, 7, negatives) also gives Model1 and therefore the first view.
        /// </summary>
        private string Switcher(int modelId)
        {
            switch (modelId)
            {
                case 1:
                    return Model1;
                case 2:
                    return Model2;
                default:
                    return Model1;
            }
        }
    }
    
    public class VideoComplexComparer : IEqualityComparer<VideoComplex>
    {
        public bool Equals(VideoComplex x, VideoComplex y)
        {
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            // Only Info is compared; ComplexState and Model are ignored.
            return x.Info.Equals (y.Info);
        }

        public int GetHashCode(VideoComplex obj)
        {
            // The hash mirrors Equals by using Info only.
            return obj.Info == null ? 0 : obj.Info.GetHashCode();
        }
    }
}
