namespace LanneNia.IO.FA_3 {
    using System.Xml.Serialization;
    using DefinicjeTypy = LanneNia.IO.FA_3.DefinicjeTypy;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiUmowy", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaWarunkiTransakcjiUmowy {
        
        /// <summary>
        ///Data umowy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DataUmowy", DataType="date")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "1990-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Data umowy")]
        public System.DateTime DataUmowyValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the DataUmowyValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DataUmowyValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Data umowy
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> DataUmowy {
            get {
                if (this.DataUmowyValueSpecified) {
                    return this.DataUmowyValue;
                }
                else {
                    return default(System.Nullable<System.DateTime>);
                }
            }
            set {
                this.DataUmowyValue = value.GetValueOrDefault();
                this.DataUmowyValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Numer umowy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrUmowy")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Numer umowy")]
        public string NrUmowy {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiZamowienia", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaWarunkiTransakcjiZamowienia {
        
        /// <summary>
        ///Data zamówienia
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DataZamowienia", DataType="date")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "1990-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Data zamówienia")]
        public System.DateTime DataZamowieniaValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the DataZamowieniaValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DataZamowieniaValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Data zamówienia
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> DataZamowienia {
            get {
                if (this.DataZamowieniaValueSpecified) {
                    return this.DataZamowieniaValue;
                }
                else {
                    return default(System.Nullable<System.DateTime>);
                }
            }
            set {
                this.DataZamowieniaValue = value.GetValueOrDefault();
                this.DataZamowieniaValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Numer zamówienia
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrZamowienia")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Numer zamówienia")]
        public string NrZamowienia {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiTransport", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaWarunkiTransakcjiTransport {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TAdres> _WysylkaPrzez;
        
        /// <summary>
        ///Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("RodzajTransportu")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów")]
        public TRodzajTransportu RodzajTransportuValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the RodzajTransportuValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool RodzajTransportuValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<TRodzajTransportu> RodzajTransportu {
            get {
                if (this.RodzajTransportuValueSpecified) {
                    return this.RodzajTransportuValue;
                }
                else {
                    return default(System.Nullable<TRodzajTransportu>);
                }
            }
            set {
                this.RodzajTransportuValue = value.GetValueOrDefault();
                this.RodzajTransportuValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Znacznik innego rodzaju transportu: 1 - inny rodzaj transportu
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("TransportInny")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Znacznik innego rodzaju transportu: 1 - inny rodzaj transportu")]
        public LanneNia.IO.FA_3.DefinicjeTypy.TWybor1 TransportInnyValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the TransportInnyValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool TransportInnyValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Znacznik innego rodzaju transportu: 1 - inny rodzaj transportu
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<LanneNia.IO.FA_3.DefinicjeTypy.TWybor1> TransportInny {
            get {
                if (this.TransportInnyValueSpecified) {
                    return this.TransportInnyValue;
                }
                else {
                    return default(System.Nullable<LanneNia.IO.FA_3.DefinicjeTypy.TWybor1>);
                }
            }
            set {
                this.TransportInnyValue = value.GetValueOrDefault();
                this.TransportInnyValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Opis innego rodzaju transportu
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("OpisInnegoTransportu")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Opis innego rodzaju transportu")]
        public string OpisInnegoTransportu {
            get;
            set;
        }
        
        /// <summary>
        ///Informacje o podmiocie wykonującym zlecone czynności transportu
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("Przewoznik")]
        public FakturaFaWarunkiTransakcjiTransportPrzewoznik Przewoznik {
            get;
            set;
        }
        
        /// <summary>
        ///Numer zlecenia transportu
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrZleceniaTransportu")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Numer zlecenia transportu")]
        public string NrZleceniaTransportu {
            get;
            set;
        }
        
        /// <summary>
        ///Rodzaj ładunku
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("OpisLadunku")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Rodzaj ładunku")]
        public TLadunek OpisLadunkuValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the OpisLadunkuValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpisLadunkuValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Rodzaj ładunku
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<TLadunek> OpisLadunku {
            get {
                if (this.OpisLadunkuValueSpecified) {
                    return this.OpisLadunkuValue;
                }
                else {
                    return default(System.Nullable<TLadunek>);
                }
            }
            set {
                this.OpisLadunkuValue = value.GetValueOrDefault();
                this.OpisLadunkuValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Znacznik innego ładunku: 1 - inny ładunek
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("LadunekInny")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Znacznik innego ładunku: 1 - inny ładunek")]
        public LanneNia.IO.FA_3.DefinicjeTypy.TWybor1 LadunekInnyValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the LadunekInnyValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool LadunekInnyValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Znacznik innego ładunku: 1 - inny ładunek
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<LanneNia.IO.FA_3.DefinicjeTypy.TWybor1> LadunekInny {
            get {
                if (this.LadunekInnyValueSpecified) {
                    return this.LadunekInnyValue;
                }
                else {
                    return default(System.Nullable<LanneNia.IO.FA_3.DefinicjeTypy.TWybor1>);
                }
            }
            set {
                this.LadunekInnyValue = value.GetValueOrDefault();
                this.LadunekInnyValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Opis innego ładunku, w tym ładunek mieszany
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("OpisInnegoLadunku")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Opis innego ładunku, w tym ładunek mieszany")]
        public string OpisInnegoLadunku {
            get;
            set;
        }
        
        /// <summary>
        ///Jednostka opakowania
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("JednostkaOpakowania")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Jednostka opakowania")]
        public string JednostkaOpakowania {
            get;
            set;
        }
        
        /// <summary>
        ///Data i godzina rozpoczęcia transportu
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DataGodzRozpTransportu", DataType="dateTime")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2021-10-01T00:00:00Z", "2050-01-01T23:59:59Z")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Data i godzina rozpoczęcia transportu")]
        public System.DateTime DataGodzRozpTransportuValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the DataGodzRozpTransportuValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DataGodzRozpTransportuValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Data i godzina rozpoczęcia transportu
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> DataGodzRozpTransportu {
            get {
                if (this.DataGodzRozpTransportuValueSpecified) {
                    return this.DataGodzRozpTransportuValue;
                }
                else {
                    return default(System.Nullable<System.DateTime>);
                }
            }
            set {
                this.DataGodzRozpTransportuValue = value.GetValueOrDefault();
                this.DataGodzRozpTransportuValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Data i godzina zakończenia transportu
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DataGodzZakTransportu", DataType="dateTime")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2021-10-01T00:00:00Z", "2050-01-01T23:59:59Z")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DescriptionAttribute("Data i godzina zakończenia transportu")]
        public System.DateTime DataGodzZakTransportuValue {
            get;
            set;
        }
        
        /// <summary>
        ///Specifies whether the DataGodzZakTransportuValue property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DataGodzZakTransportuValueSpecified {
            get;
            set;
        }
        
        /// <summary>
        ///Data i godzina zakończenia transportu
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> DataGodzZakTransportu {
            get {
                if (this.DataGodzZakTransportuValueSpecified) {
                    return this.DataGodzZakTransportuValue;
                }
                else {
                    return default(System.Nullable<System.DateTime>);
                }
            }
            set {
                this.DataGodzZakTransportuValue = value.GetValueOrDefault();
                this.DataGodzZakTransportuValueSpecified = value.HasValue;
            }
        }
        
        /// <summary>
        ///Adres miejsca wysyłki
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("WysylkaZ")]
        [System.ComponentModel.DescriptionAttribute("Adres miejsca wysyłki")]
        public TAdres WysylkaZ {
            get;
            set;
        }
        
        /// <summary>
        ///Adres pośredni wysyłki
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("WysylkaPrzez")]
        [System.ComponentModel.DescriptionAttribute("Adres pośredni wysyłki")]
        public System.Collections.ObjectModel.Collection<TAdres> WysylkaPrzez {
            get {
                return this._WysylkaPrzez;
            }
            private set {
                this._WysylkaPrzez = value;
            }
        }
        
        /// <summary>
        ///Specifies whether the WysylkaPrzez property needs to be serialized. Use it for reading or writing values.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WysylkaPrzezSpecified {
            get {
                return WysylkaPrzez.Count != 0;
            }
        }
        
        /// <summary>
        ///Adres miejsca docelowego, do którego został zlecony transport
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("WysylkaDo")]
        [System.ComponentModel.DescriptionAttribute("Adres miejsca docelowego, do którego został zlecony transport")]
        public TAdres WysylkaDo {
            get;
            set;
        }
        
        public FakturaFaWarunkiTransakcjiTransport() {
            this._WysylkaPrzez = new System.Collections.ObjectModel.Collection<TAdres>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiTransportPrzewoznik", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaWarunkiTransakcjiTransportPrzewoznik {
        
        /// <summary>
        ///Dane identyfikacyjne przewoźnika
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.ComponentModel.DescriptionAttribute("Dane identyfikacyjne przewoźnika")]
        public TPodmiot2 DaneIdentyfikacyjne {
            get;
            set;
        }
        
        /// <summary>
        ///Adres przewoźnika
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("AdresPrzewoznika")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.ComponentModel.DescriptionAttribute("Adres przewoźnika")]
        public TAdres AdresPrzewoznika {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1185.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaZamowienie", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaZamowienie {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaZamowienieZamowienieWiersz> _ZamowienieWiersz;
        
        /// <summary>
        ///Wartość zamówienia lub umowy z uwzględnieniem kwoty podatku
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("WartoscZamowienia")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.ComponentModel.DescriptionAttribute("Wartość zamówienia lub umowy z uwzględnieniem kwoty podatku")]
        public decimal WartoscZamowienia {
            get;
            set;
        }
        
        /// <summary>
        ///Szczegółowe pozycje zamówienia lub umowy w walucie, w której wystawiono fakturę zaliczkową
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("ZamowienieWiersz")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.ComponentModel.DescriptionAttribute("Szczegółowe pozycje zamówienia lub umowy w walucie, w której wystawiono fakturę zaliczkową")]
        public System.Collections.ObjectModel.Collection<FakturaFaZamowienieZamowienieWiersz> ZamowienieWiersz {
            get {
                return this._ZamowienieWiersz;
            }
            private set {
                this._ZamowienieWiersz = value;
            }
        }
        
        public FakturaFaZamowienie() {
            this._ZamowienieWiersz = new System.Collections.ObjectModel.Collection<FakturaFaZamowienieZamowienieWiersz>();
        }
    }
}
