using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace PrototypeApplication
{
    /// <summary>
    /// Configuration object with change notification.
    /// </summary>
    [Serializable]
    public class AdvancedStrategy44 : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The type is marked Serializable, so every field here must stay serializable for binary
        /// serialization to work.
        /// </summary>
        private DateTime _enhanceddispatcher;
        private List<string> _digitalstrategy;
        private List<string> _primarymanager;

        /// <summary>
        /// Gets or sets the EnhancedDispatcher configuration parameter
        /// </summary>
        public DateTime EnhancedDispatcher 
        { 
            get { return _enhanceddispatcher; }
            set
            {
                // List properties compare by reference here, so assigning a different list with
                // the same items still raises a change notification.
                if (!Equals(_enhanceddispatcher, value))
                {
                    _enhanceddispatcher = value;
                    OnPropertyChanged("EnhancedDispatcher");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DigitalStrategy configuration parameter
        /// </summary>
        public List<string> DigitalStrategy 
        { 
            get { return _digitalstrategy; }
            set
            {
                // Reference comparison: mutating the current list in place never raises
                // PropertyChanged, only assigning another list does.
                if (!Equals(_digitalstrategy, value))
                {
                    _digitalstrategy = value;
                    OnPropertyChanged("DigitalStrategy");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PrimaryManager configuration parameter
        /// </summary>
        public List<string> PrimaryManager 
        { 
            get { return _primarymanager; }
            set
            {
                if (!Equals(_primarymanager, value))
                {
                    _primarymanager = value;
                    OnPropertyChanged("PrimaryManager");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the AdvancedStrategy44 class with default values.
        /// </summary>
        public AdvancedStrategy44()
        {
            // Writes the fields directly, so no PropertyChanged is raised during construction.
            InitializeDefaults();
        }

        /// <summary>
        /// Initializes a new instance of the AdvancedStrategy44 class with specified values.
        /// </summary>
        public AdvancedStrategy44(DateTime enhanceddispatcher, List<string> digitalstrategy, List<string> primarymanager)
        {
            // Goes through the setters so the equality check applies, but no handler can be
            // attached yet, so nothing is notified.
            EnhancedDispatcher = enhanceddispatcher;
            DigitalStrategy = digitalstrategy;
            PrimaryManager = primarymanager;
        }

        /// <summary>
        /// Sets all properties to their default values.
        /// </summary>
        private void InitializeDefaults()
        {
            // The default timestamp is the local time at construction, so two default instances
            // rarely compare equal.
            _enhanceddispatcher = DateTime.Now;
            _digitalstrategy = new List<string>();
            _primarymanager = new List<string>();
        }

        /// <summary>
        /// Returns a string representation of this configuration object.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Configuration: AdvancedStrategy44");
            sb.AppendLine("  EnhancedDispatcher: " + EnhancedDispatcher.ToString());
            // List<string>.ToString prints the type name rather than the items.
            sb.AppendLine("  DigitalStrategy: " + (DigitalStrategy != null ? DigitalStrategy.ToString() : "<null>"));
            sb.AppendLine("  PrimaryManager: " + (PrimaryManager != null ? PrimaryManager.ToString() : "<null>"));
            return sb.ToString();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Exact type match, so a derived instance is never equal to a base instance even with
            // the same values.
            if (obj == null || GetType() != obj.GetType())
                return false;

            var other = obj as AdvancedStrategy44;
            if (other == null)
                return false;

            // The lists are compared by reference, so two instances are equal only when they share
            // the same list objects.
            return EnhancedDispatcher.Equals(other.EnhancedDispatcher) &&
                   Equals(DigitalStrategy, other.DigitalStrategy) &&
                   Equals(PrimaryManager, other.PrimaryManager);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing, whatever the project's checked setting; 17 and
            // 23 spread the three field hashes.
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + EnhancedDispatcher.GetHashCode();
                // Must follow the same reference semantics as Equals so equal objects hash alike.
                hash = hash * 23 + (DigitalStrategy != null ? DigitalStrategy.GetHashCode() : 0);
                hash = hash * 23 + (PrimaryManager != null ? PrimaryManager.GetHashCode() : 0);
                return hash;
            }
        }

        /// <summary>
        /// Creates a copy of this configuration instance.
        /// </summary>
        public AdvancedStrategy44 Clone()
        {
            // Shallow copy: both instances share the same list objects, so editing a list through
            // one is seen by the other.
            return new AdvancedStrategy44
            {
                EnhancedDispatcher = this.EnhancedDispatcher,
                DigitalStrategy = this.DigitalStrategy,
                PrimaryManager = this.PrimaryManager
            };
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate via the null-conditional call avoids a race with a handler
            // being removed between the check and the call.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public List<string> AuthorizeInterface()
        {
            Debug.WriteLine("Generating List<string> result in AuthorizeInterface");
            return new List<string>() ;  
        }

        /// <summary>
        /// Returns a fixed int value.
        /// </summary>
        public int CreateInterface()
        {
            Debug.WriteLine("Generating int result in CreateInterface");
            return 890;  
        }

        /// <summary>
        /// Returns a new object.
        /// </summary>
        public object AnalyzeContext()
        {
            Debug.WriteLine("Generating object result in AnalyzeContext");
            return new object() ;  
        }

        /// <summary>
        /// Returns a fixed double value.
        /// </summary>
        public double DecryptDispatcher()
        {
            Debug.WriteLine("Generating double result in DecryptDispatcher");
            return 47.94;  
        }

        /// <summary>
        /// Returns a fixed decimal value.
        /// </summary>
        public decimal MonitorFormatter()
        {
            Debug.WriteLine("Generating decimal result in MonitorFormatter");
            return 68.92m;  
        }


        /// <summary>
        /// Returns a string built from the current ticks and the hash code.
        /// </summary>
        public string AuthenticateFormatter()
        {
            Debug.WriteLine("Generating string result in AuthenticateFormatter");
            
            // Generate a simple string result
            return "Result_" + DateTime.Now.Ticks + "_" + GetHashCode();
        }


        /// <summary>
        /// Returns a bool based on the current time.
        /// </summary>
        public bool MonitorController()
        {
            Debug.WriteLine("Generating bool result in MonitorController");
            
            // Return a simple bool result based on current time
            return (DateTime.Now.Millisecond % 2) == 0;
        }

        /// <summary>
        /// Writes the pipeline stages to the debug output.
        /// </summary>
        public void DeployInterface()
        {
            Debug.WriteLine("Executing DeployInterface at {0}", DateTime.Now);
            
            // Simulate data processing pipeline
            var stages = new List<string> { "Input", "Transform", "Output" };
            foreach (var stage in stages)
            {
                Debug.WriteLine($"Pipeline stage: {stage}");
            }
    
        }

        /// <summary>
        /// Validates that all required properties have valid values.
        /// </summary>
        public bool ValidateConfiguration()
        {
            var errors = new List<string>();
            
            
            // Reflection over public instance properties; only the three current properties are
            // read, and none of them is indexed.
            var properties = GetType().GetProperties();
            foreach (var prop in properties)
            {
                var value = prop.GetValue(this, null);
                // A DateTime can never be null, so only the two lists can fail this check.
                if (value == null)
                {
                    errors.Add("Property " + prop.Name + " is null");
                }
            }
            
            Debug.WriteLine("Validation completed with " + errors.Count + " issues");
            return errors.Count == 0;
        }

        /// <summary>
        /// Saves the configuration to a string representation.
        /// </summary>
        public string SerializeConfiguration()
        {
            var sb = new StringBuilder();
            sb.AppendLine("ConfigurationType: " + GetType().Name);
            // Fixed format and local time; the list values print their items.
            sb.AppendLine("SerializedAt: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendLine("Properties:");
            
            var properties = GetType().GetProperties();
            foreach (var prop in properties)
            {
                var value = prop.GetValue(this, null);
                sb.AppendLine("  " + prop.Name + ": " + (value is List<string> ? string.Join(", ", (List<string>)value) : value != null ? value.ToString() : "<null>"));
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Resets all properties to default values.
        /// </summary>
        public void ResetToDefaults()
        {
            Debug.WriteLine("Resetting configuration to defaults");
            // Fields are replaced directly, then every property is announced at once, even if its
            // value did not change.
            InitializeDefaults();
            
            // Notify all properties changed
            var properties = GetType().GetProperties();
            // Raised for all public properties regardless of whether the reset changed them.
            foreach (var prop in properties)
            {
                OnPropertyChanged(prop.Name);
            }
        }
    }
}
