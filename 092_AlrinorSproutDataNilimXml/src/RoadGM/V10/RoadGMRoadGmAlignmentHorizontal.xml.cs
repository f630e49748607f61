namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10 {
    using System.Xml.Serialization;

    /// <summary>
    ///<para xml:lang="en">Horizontal path collection</para>
    ///<para xml:lang="ja">水平線形集合</para>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontal   {
        
        private RoadGmAlignmentHorizontalStationEquation stationEquationField;
        
        private GmPntType[] elementPntsField;
        
        private GmPntType[] pIsField;
        
        private RoadGmAlignmentHorizontalIntermediatePnt[] intermediatePntsField;
        
        private RoadGmAlignmentHorizontalGmElement[] gmElementField;
        
        private RoadGmAlignmentHorizontalCPVI[] superelevationField;
        
        private string nameField;
        
        private string startStationNOField;
        
        private double startAddDistField;
        
        private double cumulativeDistField;
        
        private string endStationNOField;
        
        private double endAddDistField;
        
        private double lengthField;
        
        private string methodField;
        
        private string noteField;
        
        /// <summary>
        ///<para xml:lang="en">Basic point equation</para>
        ///<para xml:lang="ja">基点方程式</para>
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RoadGmAlignmentHorizontalStationEquation StationEquation {
            get {
                return this.stationEquationField;
            }
            set {
                this.stationEquationField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">ElementPnt</para>
        ///<para xml:lang="ja">要素点</para>
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ElementPnt", IsNullable=false)]
        public GmPntType[] ElementPnts {
            get {
                return this.elementPntsField;
            }
            set {
                this.elementPntsField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">PI</para>
        ///<para xml:lang="ja">PI</para>
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PI", IsNullable=false)]
        public GmPntType[] PIs {
            get {
                return this.pIsField;
            }
            set {
                this.pIsField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Intermediate point</para>
        ///<para xml:lang="ja">追加側点</para>
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IntermediatePnt", IsNullable=false)]
        public RoadGmAlignmentHorizontalIntermediatePnt[] IntermediatePnts {
            get {
                return this.intermediatePntsField;
            }
            set {
                this.intermediatePntsField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Element</para>
        ///<para xml:lang="ja">要素</para>
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("GmElement", Order=4)]
        public RoadGmAlignmentHorizontalGmElement[] GmElement {
            get {
                return this.gmElementField;
            }
            set {
                this.gmElementField = value;
            }
        }
        
        /// <summary>
        /// CPVI
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CPVI", IsNullable=false)]
        public RoadGmAlignmentHorizontalCPVI[] Superelevation {
            get {
                return this.superelevationField;
            }
            set {
                this.superelevationField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Horizontal path name</para>
        ///<para xml:lang="ja">水平線形名称</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Start station number</para>
        ///<para xml:lang="ja">起点測点番号</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StartStationNO {
            get {
                return this.startStationNOField;
            }
            set {
                this.startStationNOField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Start additional distance on station</para>
        ///<para xml:lang="ja">起点測点からの追加距離</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StartAddDist {
            get {
                return this.startAddDistField;
            }
            set {
                this.startAddDistField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Cumulative distance from starting point</para>
        ///<para xml:lang="ja">起点からの累積距離</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Station number at end of path</para>
        ///<para xml:lang="ja">線形終端の測点番号</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string EndStationNO {
            get {
                return this.endStationNOField;
            }
            set {
                this.endStationNOField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Additional distance on station at the end of horizontal path</para>
        ///<para xml:lang="ja">水平線形終端の測点からの追加距離</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double EndAddDist {
            get {
                return this.endAddDistField;
            }
            set {
                this.endAddDistField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Horizontal path length</para>
        ///<para xml:lang="ja">水平線形延長</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Generation method</para>
        ///<para xml:lang="ja">生成方法</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Remarks</para>
        ///<para xml:lang="ja">補足説明</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalStationEquation {
        
        private RoadGmAlignmentHorizontalStationEquationInterval intervalField;
        
        private RoadGmAlignmentHorizontalStationEquationBrake[] brakeField;
        
        /// <summary>
        /// Interval
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RoadGmAlignmentHorizontalStationEquationInterval Interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
        
        /// <summary>
        /// Brake
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Brake", Order=1)]
        public RoadGmAlignmentHorizontalStationEquationBrake[] Brake {
            get {
                return this.brakeField;
            }
            set {
                this.brakeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalStationEquationInterval {
        
        private double mainField;
        
        private double subField;
        
        private bool subFieldSpecified;
        
        /// <summary>
        /// The distance dimension from the geometry start point
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Main {
            get {
                return this.mainField;
            }
            set {
                this.mainField = value;
            }
        }
        
        /// <summary>
        /// When the station value of the discontinuity part at the geometry start point is in the case of 100m unit.
        /// This is the distance to the end of the main.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Sub {
            get {
                return this.subField;
            }
            set {
                this.subField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubSpecified {
            get {
                return this.subFieldSpecified;
            }
            set {
                this.subFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalStationEquationBrake {
        
        private string beforeStationNOField;
        
        private double beforeAddDistField;
        
        private bool beforeAddDistFieldSpecified;
        
        private double cumulativeDistField;
        
        private string afterStationNOField;
        
        private double afterAddDistField;
        
        /// <summary>
        /// Station number before discontinuity
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string BeforeStationNO {
            get {
                return this.beforeStationNOField;
            }
            set {
                this.beforeStationNOField = value;
            }
        }
        
        /// <summary>
        /// Actual distance from station number before discontinuity
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BeforeAddDist {
            get {
                return this.beforeAddDistField;
            }
            set {
                this.beforeAddDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeforeAddDistSpecified {
            get {
                return this.beforeAddDistFieldSpecified;
            }
            set {
                this.beforeAddDistFieldSpecified = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Position where station number is discontinuous (distance from starting point)</para>
        ///<para xml:lang="ja">測点番号が不連続となる位置（起点からの距離）</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Station number after discontinuity</para>
        ///<para xml:lang="ja">不連続となった後の測点番号</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string AfterStationNO {
            get {
                return this.afterStationNOField;
            }
            set {
                this.afterStationNOField = value;
            }
        }
        
        /// <summary>
        /// Actual distance from station after discontinuity
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AfterAddDist {
            get {
                return this.afterAddDistField;
            }
            set {
                this.afterAddDistField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalIntermediatePnt : GmPntType {
        
        private double cumulativeDistField;
        
        private string tangentDirectionAngleField;
        
        /// <summary>
        ///<para xml:lang="en">Cumulative distance from start point</para>
        ///<para xml:lang="ja">起点からの累積距離</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Tangent direction angle</para>
        ///<para xml:lang="ja">接線方向角</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TangentDirectionAngle {
            get {
                return this.tangentDirectionAngleField;
            }
            set {
                this.tangentDirectionAngleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalGmElement : GmCurveType {
        
        private string startElementPntField;
        
        private string endElementPntField;
        
        private string refPIField;
        
        /// <summary>
        ///<para xml:lang="en">Start point</para>
        ///<para xml:lang="ja">起点</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StartElementPnt {
            get {
                return this.startElementPntField;
            }
            set {
                this.startElementPntField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">End point</para>
        ///<para xml:lang="ja">終点</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EndElementPnt {
            get {
                return this.endElementPntField;
            }
            set {
                this.endElementPntField = value;
            }
        }
        
        /// <summary>
        ///<para xml:lang="en">Point of intersection (PI)</para>
        ///<para xml:lang="ja">交点(PI)</para>
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPI {
            get {
                return this.refPIField;
            }
            set {
                this.refPIField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalCPVI {
        
        private RoadGmAlignmentHorizontalCPVISPVIPnt[] sPVIPntField;
        
        private IsSide isSideField;
        
        /// <summary>
        ///<para xml:lang="en">Pivot point</para>
        ///<para xml:lang="ja">回転中心</para>
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SPVIPnt", Order=0)]
        public RoadGmAlignmentHorizontalCPVISPVIPnt[] SPVIPnt {
            get {
                return this.sPVIPntField;
            }
            set {
                this.sPVIPntField = value;
            }
        }
        
        /// <summary>
        /// Crossing direction
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public IsSide IsSide {
            get {
                return this.isSideField;
            }
            set {
                this.isSideField = value;
            }
        }
    }
}
