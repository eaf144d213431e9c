CREATE TABLE KPCREFTABLE.dbo.REF_TRADER_PROFILE (
	trader_code nvarchar(14) NOT NULL PRIMARY KEY,
	trader_name nvarchar(50) NULL,
	short_name nvarchar(20) NULL,
	contact_name nvarchar(50) NULL,
	ah_code nvarchar(10) NULL,
	container_agent bit NULL,
	box_operator bit NULL,
	ff bit NULL,
	fa bit NULL,
	sa bit NULL,
	stevedore bit NULL,
	tally_clerk bit NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_Customer_Tariff (
	Code nvarchar(15) NOT NULL,
	Description nvarchar(100) NULL,
	Customer nvarchar(10) NOT NULL,
	Size nvarchar(2) NULL,
	Status nvarchar(3) NULL,
	Tariff nvarchar(15) NULL,
	Rate float NULL,
	DGClass nvarchar(2) NULL,
	Restow_Berth float NULL,
	Restow_Cont float NULL,
	Restow_Vsl float NULL,
	OOG_Load float NULL,
	OOG_Disch float NULL,
	FreeDays int NULL,
	PRIMARY KEY (Code, Customer)
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_CustDiscount (
	Code nvarchar(10) NOT NULL,
	DiscCode nvarchar(10) NOT NULL,
	DiscDescription nvarchar(50) NULL,
	Discount nvarchar(15) NULL,
	PRIMARY KEY (Code, DiscCode)
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_CustTrans (
	Code nvarchar(10) NOT NULL,
	ItemNo nvarchar(10) NOT NULL,
	Description nvarchar(100) NULL,
	Size nvarchar(2) NULL,
	Status nvarchar(3) NULL,
	Tariff nvarchar(15) NULL,
	Rate float NULL,
	THCType nvarchar(10) NULL,
	Shipment nvarchar(1) NULL,
	PRIMARY KEY (Code, ItemNo)
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_CustFreeStorage (
	Code nvarchar(10) NOT NULL,
	ItemNo nvarchar(10) NOT NULL,
	Description nvarchar(100) NULL,
	Size nvarchar(2) NULL,
	Status nvarchar(3) NULL,
	Period int NULL,
	Shipment nvarchar(1) NULL,
	Tariff nvarchar(15) NULL,
	Rate float NULL,
	DayOneChrg bit NULL,
	PRIMARY KEY (Code, ItemNo)
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_UrgentStuffing (
	Customer nvarchar(10) NULL,
	Code nvarchar(15) NOT NULL PRIMARY KEY,
	Description nvarchar(100) NULL,
	Size nvarchar(2) NULL,
	Tariff nvarchar(15) NULL,
	Rate float NULL,
	Type nvarchar(10) NULL,
	CreatedDate datetime NULL,
	UpdateDate datetime NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_Tariff_Code (
	code nvarchar(15) NOT NULL,
	tariff_code nvarchar(15) NOT NULL,
	descr nvarchar(100) NULL,
	rate float NULL,
	sc_only bit NULL,
	amt float NULL,
	remark nvarchar(250) NULL,
	is_stv bit NULL,
	is_marine bit NULL,
	is_lcb bit NULL,
	is_cont bit NULL,
	updated_by nvarchar(15) NULL,
	add_date datetime NULL,
	update_date datetime NULL,
	type nvarchar(10) NULL,
	Size nvarchar(2) NULL,
	Status nvarchar(3) NULL,
	Hatch bit NULL,
	Restow nvarchar(10) NULL,
	OOG nvarchar(10) NULL,
	THCType nvarchar(10) NULL,
	DGClass nvarchar(2) NULL,
	Transhipment bit NULL,
	PRIMARY KEY (code, tariff_code)
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_Discount (
	Code nvarchar(10) NOT NULL PRIMARY KEY,
	Description nvarchar(50) NULL,
	Discount nvarchar(15) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.OPR_Cargo (
	Code nvarchar(5) NOT NULL PRIMARY KEY,
	Description nvarchar(50) NULL,
	DocId nvarchar(5) NULL,
	ChrgCode nvarchar(15) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.DocId (
	DocId nvarchar(5) NOT NULL PRIMARY KEY,
	Description nvarchar(50) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.ContainerStatus (
	Code nvarchar(3) NOT NULL PRIMARY KEY,
	Description nvarchar(50) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.RunningNo (
	voucherNo int NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.port_gen_table (
	company_code nvarchar(2) NULL,
	type nvarchar(3) NOT NULL,
	code nvarchar(5) NOT NULL,
	descr nvarchar(35) NULL,
	entry_id nvarchar(10) NULL,
	date_add datetime NULL,
	date_update datetime NULL,
	PRIMARY KEY (code, type)
)
GO
CREATE TABLE KPCREFTABLE.dbo.DelayCode (
	code nvarchar(10) NOT NULL PRIMARY KEY,
	type nvarchar(10) NULL,
	descr nvarchar(50) NULL,
	stvPerformance bit NULL,
	brinenoPerformance bit NULL,
	delayCharge bit NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.REF_SHIFT_CATEGORY (
	code nvarchar(5) NOT NULL PRIMARY KEY,
	descr nvarchar(35) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.Cargo_Code (
	code nvarchar(5) NOT NULL PRIMARY KEY,
	descr nvarchar(50) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.stvJentera (
	code nvarchar(10) NOT NULL PRIMARY KEY,
	name nvarchar(35) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.jenteraPetak (
	code nvarchar(10) NOT NULL PRIMARY KEY,
	name nvarchar(35) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_TPGH_Code (
	tpgh_code nvarchar(6) NOT NULL PRIMARY KEY,
	tpgh_descr nvarchar(50) NULL,
	pay_method nvarchar(5) NULL,
	tpgh_sc float NULL,
	convertionRate float NULL,
	tpgh1 float NULL,
	rate1 float NULL,
	tpgh2 float NULL,
	rate2 float NULL,
	tpgh3 float NULL,
	rate3 float NULL,
	tpgh4 float NULL,
	rate4 float NULL,
	tpgh5 float NULL,
	rate5 float NULL,
	tpgh6 float NULL,
	rate6 float NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.Ref_Cargo_Detail (
	rgo_type_code nvarchar(4) NOT NULL PRIMARY KEY,
	cargo_type_desc nvarchar(50) NULL,
	tpgh_code nvarchar(6) NULL,
	user_id nvarchar(20) NULL,
	update_date datetime NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.Trader (
	TRADER nvarchar(6) NOT NULL PRIMARY KEY,
	CATEGORY nvarchar(2) NULL,
	NAME nvarchar(35) NULL,
	ADDRESS1 nvarchar(35) NULL,
	ADDRESS2 nvarchar(35) NULL,
	ADDRESS3 nvarchar(35) NULL,
	ADDRESS4 nvarchar(35) NULL,
	TEL_NO nvarchar(14) NULL,
	FAX_NO nvarchar(14) NULL,
	ROC_NO nvarchar(17) NULL,
	AUTH_CODE nvarchar(14) NULL,
	ORG_TYPE nvarchar(1) NULL,
	PERSON_IN_CHARGE nvarchar(35) NULL,
	NRIC nvarchar(14) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.BoxOperator (
	Code nvarchar(10) NOT NULL PRIMARY KEY,
	BoxOperator nvarchar(50) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.BoxAgent (
	Code nvarchar(10) NOT NULL PRIMARY KEY,
	BoxAgent nvarchar(50) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.ContainerType (
	Code nvarchar(4) NOT NULL PRIMARY KEY,
	Description nvarchar(50) NULL
)
GO
CREATE TABLE KPCREFTABLE.dbo.BasicSizeE (
	Code nvarchar(2) NOT NULL PRIMARY KEY,
	Description nvarchar(50) NULL
)
GO
