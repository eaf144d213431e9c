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
CREATE TABLE KPCeGateway.dbo.MASTER_VESSEL (
	vsl_id nvarchar(15) NOT NULL PRIMARY KEY,
	vsl_name nvarchar(50) NULL,
	vsl_type nvarchar(1) NULL
)
GO
CREATE TABLE KPCeGateway.dbo.master_scn_cargo1 (
	scn_no nvarchar(10) NULL,
	rgo_type_code nvarchar(4) NULL,
	decl_disc_dwt float NULL,
	decl_load_dwt float NULL
)
GO
CREATE TABLE KPCeGateway.dbo.master_scn_cargo_dtls (
	scn_no nvarchar(10) NULL,
	rgo_type_code nvarchar(4) NULL,
	cargo_code nvarchar(4) NULL,
	cargo_type nvarchar(50) NULL,
	cargo_desc nvarchar(100) NULL,
	cargo_remark nvarchar(250) NULL,
	decl_disc_dwt float NULL,
	decl_disc_mwt float NULL,
	decl_load_dwt float NULL,
	decl_load_mwt float NULL
)
GO
