namespace BelriBex.Common
{
	//	1
	public enum ApplicationType
	{	Lytec
	,	Medisoft
    ,   NonPOMIS
	}	//	end-enum-ApplicationType
}//	end
