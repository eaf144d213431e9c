CREATE TABLE KPCeGateway.dbo.master_scn (
	internal_scn nvarchar(10) NULL,
	scn_no nvarchar(10) NULL,
	ship_type nvarchar(2) NULL,
	berth_no nvarchar(5) NULL,
	vsl_id nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	voy_no nvarchar(10) NULL,
	sa nvarchar(14) NULL,
	eta datetime NULL,
	etd datetime NULL,
	ata datetime NULL,
	atd datetime NULL,
	along_site datetime NULL
)
GO
