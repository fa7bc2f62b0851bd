#pragma warning disable 1591

using System; 
using System.Xml.Serialization; 
using System.Data.SqlClient; 
namespace HL7.DataLayer.SqlServerDL {
    /// <summary>
    /// Each field starts as an empty string, so a new instance holds no nulls until a caller
    /// assigns one.
    /// </summary>
    public class ProviderInfo
    {
        public string ResourceCode = "";
        public string ResourceFirstName = "";
        public string ResourceLastName = "";
        public string ResourceMiddleInitial = "";
        public string ResourceCredentials = "";
    }

    /// <summary>
    /// Members get implicit values from zero in declaration order, so Code is 0 and Middle_Initial
    /// is 4; inserting a member renumbers every later one.
    /// </summary>
    public enum AddressColumns{Code, Name, Last_Name, First_Name, Middle_Initial};

    public enum AppointmentColumns { Unique_ID, Resource, Appt_Date, Appt_Time, Length, 
                     Appointment, Chart, Provider, Status, Appointment_Note, Reason, Create_User};

    public enum AuthorizationColumns { Chart, Code, Start_Date, Expiration_Date };

    public enum GuarantorColumns{Code, Last_Name, First_Name, Middle_Initial, 
                     Address_1, Address_2, City, State, Zip_Code, Home_Phone, Work_Phone};

    public enum InsuranceColumns{Code, Name, Address_1, Address_2, City, State, Zip_Code, Phone};

    /// <summary>
    /// Its thirty-two members run from Chart_Number at 0 to Tertiary_ID at 31.
    /// </summary>
    public enum PatientColumns {Chart_Number, Last_Name, First_Name, Middle_Initial, Birth_Date, Sex, 
                                Address_1, Address_2, City, State, Zip_Code, Home_Phone, Work_Phone, Social_Security, 
								Patient_Code, Provider_Code, Ref_Physician_Code, Responsible_Is, Responsible_Party_1_Patient, 
								Responsible_Party_1_Guarantor, Primary_Policy, Secondary_Policy, Tertiary_Policy, Primary_Auth, 
								Secondary_Auth, Tertiary_Auth, Primary_Code, Secondary_Code, Tertiary_Code, 
								Primary_ID, Secondary_ID, Tertiary_ID};

    /// <summary>
    /// Its thirty members run from Unique_ID at 0 to Viewed at 29.
    /// </summary>
    public enum PendingTransactionColumns { Unique_ID, Post, Transaction_Status, Chart_Number, 
                     Billing, Provider, Date_From, Diagnosis_1, Diagnosis_2, Diagnosis_3, Diagnosis_4, 
                     Transaction_Code, Modifier_1, Modifier_2, Modifier_3, Modifier_4, Units, 
                     Procedure_Order, Last_Name, First_Name, Birth_Date, Social_Security, 
                     Exception, Facility, Created_By_Application, 
                     HL7_Message_ID, Error_Message, Created_Date, Modified_Date, Viewed };

    public enum ProviderColumns{Code, Name, Last_Name, First_Name, Middle_Initial};

    /// <summary>
    /// Its members run from Unique_ID at 0 to Create_User at 12.
    /// </summary>
    public enum RepeatAppointmentColumns { Unique_ID, Starting_Date, Ending_Date, Appointment_Time, 
                     Repeat_Basis, Interval, Reason, Length, Resource, Note, Chart_Number, Provider, Create_User};
}
