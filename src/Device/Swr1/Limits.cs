using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;


namespace LANRONIX.Device.Swr1 {


    // 
    // Dieser Quellcode wurde automatisch generiert von xsd, Version=4.0.30319.17626.
    // 


    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17626")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="urn:schemas-evravan-com:industrie:lanronix:limits")]
    [XmlRoot(Namespace="urn:schemas-evravan-com:industrie:lanronix:limits", IsNullable=false)]
    public class Limits {
        
        private LimitsCountry[] countryField;
        
        /// <remarks/>
        [XmlElement("Country")]
        public LimitsCountry[] Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17626")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="urn:schemas-evravan-com:industrie:lanronix:limits")]
    public class LimitsCountry {
        
        private UnsignedShortValueAndTimeType underVoltageLevel1Field;
        
        private UnsignedShortValueAndTimeType underVoltageLevel2Field;
        
        private UnsignedShortValueAndTimeType overVoltageLevel1Field;
        
        private UnsignedShortValueAndTimeType overVoltageLevel2Field;
        
        private UnsignedShortValueType averageVoltage10MinField;
        
        private FloatValueAndTimeType underFrequencyLevel1Field;
        
        private FloatValueAndTimeType underFrequencyLevel2Field;
        
        private FloatValueAndTimeType overFrequencyLevel1Field;
        
        private UnsignedShortValueType restartTimeField;
        
        private UnsignedShortValueType restartTimeAfterErrorField;
        
        private UnsignedShortValueType restartUnderVoltageField;
        
        private UnsignedShortValueType restartOverVoltageField;
        
        private FloatValueType restartUnderFrequencyField;
        
        private FloatValueType restartOverFrequencyField;
        
        private byte codeField;
        
        private byte minVersionField;
        
        private byte maxVersionField;
        
        private string nameField;
        
        private bool modificationAllowedField;
        
        public LimitsCountry() {
            this.minVersionField = ((byte)(0));
            this.maxVersionField = ((byte)(255));
        }
        
        /// <remarks/>
        public UnsignedShortValueAndTimeType UnderVoltageLevel1 {
            get {
                return this.underVoltageLevel1Field;
            }
            set {
                this.underVoltageLevel1Field = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueAndTimeType UnderVoltageLevel2 {
            get {
                return this.underVoltageLevel2Field;
            }
            set {
                this.underVoltageLevel2Field = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueAndTimeType OverVoltageLevel1 {
            get {
                return this.overVoltageLevel1Field;
            }
            set {
                this.overVoltageLevel1Field = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueAndTimeType OverVoltageLevel2 {
            get {
                return this.overVoltageLevel2Field;
            }
            set {
                this.overVoltageLevel2Field = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueType AverageVoltage10Min {
            get {
                return this.averageVoltage10MinField;
            }
            set {
                this.averageVoltage10MinField = value;
            }
        }
        
        /// <remarks/>
        public FloatValueAndTimeType UnderFrequencyLevel1 {
            get {
                return this.underFrequencyLevel1Field;
            }
            set {
                this.underFrequencyLevel1Field = value;
            }
        }
        
        /// <remarks/>
        public FloatValueAndTimeType UnderFrequencyLevel2 {
            get {
                return this.underFrequencyLevel2Field;
            }
            set {
                this.underFrequencyLevel2Field = value;
            }
        }
        
        /// <remarks/>
        public FloatValueAndTimeType OverFrequencyLevel1 {
            get {
                return this.overFrequencyLevel1Field;
            }
            set {
                this.overFrequencyLevel1Field = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueType RestartTime {
            get {
                return this.restartTimeField;
            }
            set {
                this.restartTimeField = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueType RestartTimeAfterError {
            get {
                return this.restartTimeAfterErrorField;
            }
            set {
                this.restartTimeAfterErrorField = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueType RestartUnderVoltage {
            get {
                return this.restartUnderVoltageField;
            }
            set {
                this.restartUnderVoltageField = value;
            }
        }
        
        /// <remarks/>
        public UnsignedShortValueType RestartOverVoltage {
            get {
                return this.restartOverVoltageField;
            }
            set {
                this.restartOverVoltageField = value;
            }
        }
        
        /// <remarks/>
        public FloatValueType RestartUnderFrequency {
            get {
                return this.restartUnderFrequencyField;
            }
            set {
                this.restartUnderFrequencyField = value;
            }
        }
        
        /// <remarks/>
        public FloatValueType RestartOverFrequency {
            get {
                return this.restartOverFrequencyField;
            }
            set {
                this.restartOverFrequencyField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public byte Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        [DefaultValue(typeof(byte), "0")]
        public byte MinVersion {
            get {
                return this.minVersionField;
            }
            set {
                this.minVersionField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        [DefaultValue(typeof(byte), "255")]
        public byte MaxVersion {
            get {
                return this.maxVersionField;
            }
            set {
                this.maxVersionField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public bool ModificationAllowed {
            get {
                return this.modificationAllowedField;
            }
            set {
                this.modificationAllowedField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17626")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:schemas-evravan-com:industrie:lanronix:limits")]
    public class UnsignedShortValueAndTimeType {
        
        private ushort minValueField;
        
        private ushort maxValueField;
        
        private ushort minTimeField;
        
        private bool minTimeFieldSpecified;
        
        private ushort maxTimeField;
        
        private bool maxTimeFieldSpecified;
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MinTime {
            get {
                return this.minTimeField;
            }
            set {
                this.minTimeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool MinTimeSpecified {
            get {
                return this.minTimeFieldSpecified;
            }
            set {
                this.minTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MaxTime {
            get {
                return this.maxTimeField;
            }
            set {
                this.maxTimeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool MaxTimeSpecified {
            get {
                return this.maxTimeFieldSpecified;
            }
            set {
                this.maxTimeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17626")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:schemas-evravan-com:industrie:lanronix:limits")]
    public class UnsignedShortValueType {
        
        private ushort minValueField;
        
        private ushort maxValueField;
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17626")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:schemas-evravan-com:industrie:lanronix:limits")]
    public class FloatValueType {
        
        private float minValueField;
        
        private float maxValueField;
        
        /// <remarks/>
        [XmlAttribute()]
        public float MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public float MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17626")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="urn:schemas-evravan-com:industrie:lanronix:limits")]
    public class FloatValueAndTimeType {
        
        private float minValueField;
        
        private float maxValueField;
        
        private ushort minTimeField;
        
        private bool minTimeFieldSpecified;
        
        private ushort maxTimeField;
        
        private bool maxTimeFieldSpecified;
        
        /// <remarks/>
        [XmlAttribute()]
        public float MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public float MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MinTime {
            get {
                return this.minTimeField;
            }
            set {
                this.minTimeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool MinTimeSpecified {
            get {
                return this.minTimeFieldSpecified;
            }
            set {
                this.minTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public ushort MaxTime {
            get {
                return this.maxTimeField;
            }
            set {
                this.maxTimeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool MaxTimeSpecified {
            get {
                return this.maxTimeFieldSpecified;
            }
            set {
                this.maxTimeFieldSpecified = value;
            }
        }
    }
}
