/*
 * Holds six settings values as a bindable object that raises PropertyChanged whenever a property
 * setter stores a value different from the current one, and renders those values as text. Defaults
 * come from InitializeDefaults, which writes the backing fields directly; ResetToDefaults reuses
 * it and then announces every public property so bound views refresh. Equality, hashing and
 * cloning all go through the six properties, comparing and copying references rather than contents
 * for the dictionaries and plain objects. ValidateConfiguration and SerializeConfiguration walk
 * the public properties by reflection, while the nine result methods such as ExecuteParser each
 * write a Debug trace line and return a fixed, new or clock-based value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace PrototypeApplication
{
    /// <summary>
    /// Serializable covers the six fields; the event's backing field is excluded further down so
    /// subscribers are not written out with the data.
    /// </summary>
    [Serializable]
    public class TacticalCommand12 : INotifyPropertyChanged
    {
        private decimal _tacticalcontroller;
        private Dictionary<string, object> _reliablewrapper;
        private Dictionary<string, object> _strategicutility;
        private object _optimizedscheduler;
        private string _dynamicbuilder;
        private object _strategichandler;
        public decimal TacticalController
        {
            get { return _tacticalcontroller; }
            set
            {
                // object.Equals boxes both decimals and compares by value, so assigning 1.00M over
                // 1.0M counts as unchanged and raises no event.
                if (!object.Equals(_tacticalcontroller, value))
                {
                    _tacticalcontroller = value;
                    OnPropertyChanged("TacticalController");
                }
            }
        }

        public Dictionary<string, object> ReliableWrapper
        {
            get { return _reliablewrapper; }
            set
            {
                // For dictionaries this is reference equality: assigning a different dictionary
                // with identical entries raises the event, while adding or removing entries in the
                // current one raises nothing.
                if (!object.Equals(_reliablewrapper, value))
                {
                    _reliablewrapper = value;
                    OnPropertyChanged("ReliableWrapper");
                }
            }
        }

        public Dictionary<string, object> StrategicUtility
        {
            get { return _strategicutility; }
            set
            {
                if (!object.Equals(_strategicutility, value))
                {
                    _strategicutility = value;
                    OnPropertyChanged("StrategicUtility");
                }
            }
        }

        public object OptimizedScheduler
        {
            get { return _optimizedscheduler; }
            set
            {
                if (!object.Equals(_optimizedscheduler, value))
                {
                    _optimizedscheduler = value;
                    OnPropertyChanged("OptimizedScheduler");
                }
            }
        }

        public string DynamicBuilder
        {
            get { return _dynamicbuilder; }
            set
            {
                // Strings compare by content here, so reassigning an equal string raises no event.
                if (!object.Equals(_dynamicbuilder, value))
                {
                    _dynamicbuilder = value;
                    OnPropertyChanged("DynamicBuilder");
                }
            }
        }

        public object StrategicHandler
        {
            get { return _strategichandler; }
            set
            {
                if (!object.Equals(_strategichandler, value))
                {
                    _strategichandler = value;
                    OnPropertyChanged("StrategicHandler");
                }
            }
        }
        /// <summary>
        /// Every instance built this way starts with its own empty dictionaries and its own fresh
        /// objects.
        /// </summary>
        public TacticalCommand12()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// InitializeDefaults is not run, so any null argument stays null; the setters do raise
        /// PropertyChanged, but nothing can be subscribed yet during construction.
        /// </summary>
        public TacticalCommand12(decimal tacticalcontroller, Dictionary<string, object> reliablewrapper, Dictionary<string, object> strategicutility, object optimizedscheduler, string dynamicbuilder, object strategichandler)
        {
            TacticalController = tacticalcontroller;
            ReliableWrapper = reliablewrapper;
            StrategicUtility = strategicutility;
            OptimizedScheduler = optimizedscheduler;
            DynamicBuilder = dynamicbuilder;
            StrategicHandler = strategichandler;
        }

        private void InitializeDefaults()
        {
            // Fields are written directly rather than through the setters, so no change events
            // fire from here.
            _tacticalcontroller = 67.92M;
            _reliablewrapper = new Dictionary<string, object>();
            _strategicutility = new Dictionary<string, object>();
            _optimizedscheduler = new object();
            _dynamicbuilder = "Configuration Value";
            _strategichandler = new object();
        }

        public override string ToString()
        {
            var config = new StringBuilder();
            config.AppendLine("Configuration: TacticalCommand12");
            // The decimal is formatted with the current culture, and the dictionaries and plain
            // objects below print only their type name.
            config.AppendLine("  TacticalController: " + TacticalController.ToString());
            config.AppendLine("  ReliableWrapper: " + (ReliableWrapper != null ? ReliableWrapper.ToString() : "<null>"));
            config.AppendLine("  StrategicUtility: " + (StrategicUtility != null ? StrategicUtility.ToString() : "<null>"));
            config.AppendLine("  OptimizedScheduler: " + (OptimizedScheduler != null ? OptimizedScheduler.ToString() : "<null>"));
            config.AppendLine("  DynamicBuilder: " + (DynamicBuilder != null ? DynamicBuilder.ToString() : "<null>"));
            config.AppendLine("  StrategicHandler: " + (StrategicHandler != null ? StrategicHandler.ToString() : "<null>"));
            return config.ToString();
        }

        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so an instance of a derived class is never equal
            // to a TacticalCommand12.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            var other = obj as TacticalCommand12;
            if (other == null)
                return false;
            // Dictionaries and objects are compared by reference, so two separately
            // default-constructed instances are not equal, because each holds its own new
            // dictionaries and objects; a clone is equal to its source.
            return object.Equals(TacticalController, other.TacticalController) &&
                   object.Equals(ReliableWrapper, other.ReliableWrapper) &&
                   object.Equals(StrategicUtility, other.StrategicUtility) &&
                   object.Equals(OptimizedScheduler, other.OptimizedScheduler) &&
                   object.Equals(DynamicBuilder, other.DynamicBuilder) &&
                   object.Equals(StrategicHandler, other.StrategicHandler);
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 23 and adds the next hash, so after the first property the
            // value is 391 plus the decimal's hash; null members add 0, and overflow wraps in the
            // default unchecked context.
            int hash = 17;
            hash = hash * 23 + TacticalController.GetHashCode();
            hash = hash * 23 + (ReliableWrapper != null ? ReliableWrapper.GetHashCode() : 0);
            hash = hash * 23 + (StrategicUtility != null ? StrategicUtility.GetHashCode() : 0);
            hash = hash * 23 + (OptimizedScheduler != null ? OptimizedScheduler.GetHashCode() : 0);
            hash = hash * 23 + (DynamicBuilder != null ? DynamicBuilder.GetHashCode() : 0);
            hash = hash * 23 + (StrategicHandler != null ? StrategicHandler.GetHashCode() : 0);
            return hash;
        }

        public TacticalCommand12 Clone()
        {
            // The object initializer runs after the parameterless constructor, so the defaults are
            // created and then replaced; the copy shares the same dictionary and object references
            // as the source and starts with no event subscribers.
            return new TacticalCommand12
            {
                TacticalController = this.TacticalController,
                ReliableWrapper = this.ReliableWrapper,
                StrategicUtility = this.StrategicUtility,
                OptimizedScheduler = this.OptimizedScheduler,
                DynamicBuilder = this.DynamicBuilder,
                StrategicHandler = this.StrategicHandler
            };
        }
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached, and it carries just
            // the property name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public int ExecuteParser()
        {
            // Debug.WriteLine is conditional on the DEBUG symbol, so these trace lines disappear
            // from builds without it.
            System.Diagnostics.Debug.WriteLine("Generating int result in ExecuteParser");
            return 500; // Stub value
        }

        public bool CalculateHelper()
        {
            System.Diagnostics.Debug.WriteLine("Generating bool result in CalculateHelper");
            // Returns true when the current millisecond is even, so repeated calls can give
            // different answers.
            return (DateTime.Now.Millisecond % 2) == 0; // Stub logic
        }

        public List<string> BuildService()
        {
            System.Diagnostics.Debug.WriteLine("Generating List<string> result in BuildService");
            return new List<string>(); // Stub value
        }

        public decimal CalculateProvider()
        {
            System.Diagnostics.Debug.WriteLine("Generating decimal result in CalculateProvider");
            return 9.29M; // Stub value
        }

        public string MonitorFacade()
        {
            System.Diagnostics.Debug.WriteLine("Generating string result in MonitorFacade");
            // The hash part changes whenever any property value changes, since GetHashCode is
            // built from all six.
            return "Result_" + DateTime.Now.Ticks.ToString() + "_" + this.GetHashCode().ToString();
        }

        public decimal BuildUtility()
        {
            System.Diagnostics.Debug.WriteLine("Generating decimal result in BuildUtility");
            return 95.63M; // Stub value
        }

        public object DecryptFormatter()
        {
            System.Diagnostics.Debug.WriteLine("Generating object result in DecryptFormatter");
            return new object(); // Stub value
        }

        public DateTime ProcessProxy()
        {
            System.Diagnostics.Debug.WriteLine("Generating DateTime result in ProcessProxy");
            return DateTime.Now; // Stub value
        }

        public decimal MonitorFactory()
        {
            System.Diagnostics.Debug.WriteLine("Generating decimal result in MonitorFactory");
            return 8.67M; // Stub value
        }
        public bool ValidateConfiguration()
        {
            var issues = new List<string>();
            // GetProperties returns the public properties; TacticalController is a decimal and
            // boxes to a non-null value, so at most five issues can be reported.
            var properties = this.GetType().GetProperties();
            
            foreach (var prop in properties)
            {
                object value = prop.GetValue(this, null);
                if (value == null)
                {
                    issues.Add("Property " + prop.Name + " is null");
                }
            }
            
            // The issue texts are only counted, never returned; for example, a null DynamicBuilder
            // gives one issue and a false result.
            System.Diagnostics.Debug.WriteLine("Validation completed with " + issues.Count.ToString() + " issues");
            return issues.Count == 0;
        }

        /// <summary>
        /// Dictionaries print their entries and plain objects their type name. The timestamp
        /// uses the local clock and current culture separators.
        /// </summary>
        public string SerializeConfiguration()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("ConfigurationType: " + this.GetType().Name);
            sb.AppendLine("SerializedAt: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendLine("Properties:");
            
            var properties = this.GetType().GetProperties();
            foreach (var prop in properties)
            {
                object value = prop.GetValue(this, null);
                // string.Join formats each entry through KeyValuePair, so a dictionary holding key
                // "a" with value 1 prints as "[a, 1]", with entries separated by a comma and a
                // space; an empty dictionary prints nothing after the colon.
                sb.AppendLine("  " + prop.Name + ": " + (value is Dictionary<string, object> ? string.Join(", ", (Dictionary<string, object>)value) : value != null ? value.ToString() : "<null>"));
            }
            
            return sb.ToString();
        }

        public void ResetToDefaults()
        {
            System.Diagnostics.Debug.WriteLine("Resetting configuration to defaults");
            // Field writes skip the setters, so the events are raised afterwards in a separate
            // loop.
            InitializeDefaults();
            var properties = this.GetType().GetProperties();
            foreach (var prop in properties)
            {
                // A notification goes out for every public property, including those whose value
                // did not change.
                OnPropertyChanged(prop.Name);
            }
        }
    }
}
