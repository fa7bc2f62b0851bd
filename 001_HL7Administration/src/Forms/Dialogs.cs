/*
 * Declares the report-view kinds, the internal sort columns and a status-text callback signature.
 */
namespace HL7.Administration.Forms {
	public enum eReportType {					 //Report View type
		OutboundSummary,
		InboundSummary
	};

	internal enum eSortColumn {
		Event,
		CreateDate,
		TransferDate,
		Status
	};

	public delegate void SetStatusDelegate( string Status );
}
