CREATE TABLE SYRITIA.dbo.Storage (
	scn nvarchar(10) NULL,
	cycleno nvarchar(10) NOT NULL,
	containerno nvarchar(17) NOT NULL,
	size nvarchar(2) NULL,
	contType nvarchar(4) NULL,
	contStatus nvarchar(3) NULL,
	Operator nvarchar(10) NULL,
	contAgent nvarchar(10) NULL,
	inMode nvarchar(10) NULL,
	DateIn datetime NULL,
	DateOut datetime NULL,
	Vouchered bit NULL,
	VoucherNo nvarchar(15) NULL,
	VoucherBy nvarchar(10) NULL,
	VoucherOn datetime NULL,
	VoucherPrinted bit NULL,
	VouPrintedOn datetime NULL,
	VouPrintedBy nvarchar(10) NULL,
	PRIMARY KEY (containerno, cycleno)
)
GO
CREATE TABLE SYRITIA.dbo.ImportHdr (
	SCN nvarchar(10) NOT NULL PRIMARY KEY,
	shipAgent nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ExportHdr (
	SCN nvarchar(10) NOT NULL PRIMARY KEY,
	shipAgent nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ImportItem (
	SCN nvarchar(10) NULL,
	containerno nvarchar(17) NULL,
	transhipment bit NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ExportItem (
	SCN nvarchar(10) NULL,
	containerno nvarchar(17) NULL,
	transhipment bit NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Inward (
	cycleno nvarchar(10) NULL,
	transmode nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Outward (
	cycleno nvarchar(10) NULL,
	transmode nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.RunningNo (
	voucherNo int NULL
)
GO
CREATE TABLE SYRITIA.dbo.WIC (
	WicRefno nvarchar(15) NULL,
	refno nvarchar(15) NULL,
	scn nvarchar(10) NULL,
	shift nvarchar(5) NULL,
	mode nvarchar(1) NULL,
	dateIn datetime NULL,
	containerno nvarchar(17) NULL,
	size nvarchar(2) NULL,
	status nvarchar(3) NULL,
	transhipment bit NULL,
	loaded bit NULL,
	unloaded bit NULL,
	restowB bit NULL,
	restowV bit NULL,
	restowY bit NULL,
	voucherPrinted bit NULL
)
GO
CREATE TABLE SYRITIA.dbo.wicdishdr (
	scn nvarchar(10) NULL,
	refno nvarchar(15) NULL,
	craneno nvarchar(5) NULL
)
GO
CREATE TABLE SYRITIA.dbo.JobNo (
	Prefix nvarchar(10) NOT NULL,
	apply_date nvarchar(10) NOT NULL,
	Counter int NULL,
	PRIMARY KEY (Prefix, apply_date)
)
GO
CREATE TABLE SYRITIA.dbo.UserPass (
	userid nvarchar(10) NOT NULL PRIMARY KEY,
	username nvarchar(50) NULL,
	level int NULL
)
GO
CREATE TABLE SYRITIA.dbo.UserLog (
	userid nvarchar(10) NULL,
	date datetime NULL,
	module nvarchar(100) NULL,
	activity nvarchar(250) NULL
)
GO
CREATE TABLE SYRITIA.dbo.AccessRight (
	IndexNo int NOT NULL PRIMARY KEY,
	Name nvarchar(100) NULL
)
GO
CREATE TABLE SYRITIA.dbo.AccessRightsLv1 (
	IndexNo int NOT NULL PRIMARY KEY,
	ChildAccessRight int NULL
)
GO
CREATE TABLE SYRITIA.dbo.AccessRightsLv2 (
	IndexNo int NOT NULL PRIMARY KEY,
	ChildAccessRight int NULL,
	ParentAccessRights int NULL
)
GO
CREATE TABLE SYRITIA.dbo.AccessRightsLv3 (
	IndexNo int NOT NULL PRIMARY KEY,
	ChildAccessRight int NULL,
	ParentAccessRights int NULL
)
GO
CREATE TABLE SYRITIA.dbo.SystemParam (
	TYPE nvarchar(2) NOT NULL,
	CODE nvarchar(5) NOT NULL,
	[DESC] nvarchar(35) NULL,
	PRIMARY KEY (CODE, TYPE)
)
GO
CREATE TABLE SYRITIA.dbo.Container (
	ContainerNo nvarchar(17) NOT NULL PRIMARY KEY,
	operator nvarchar(10) NULL,
	size nvarchar(2) NULL,
	height nvarchar(5) NULL,
	width nvarchar(5) NULL,
	type nvarchar(4) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ContCurrentCY (
	containerno nvarchar(17) NOT NULL PRIMARY KEY,
	status nvarchar(3) NULL,
	tonnage float NULL,
	operator nvarchar(10) NULL,
	contAgent nvarchar(10) NULL,
	cylocation nvarchar(10) NULL,
	vesselID nvarchar(10) NULL,
	BRINENOVslID nvarchar(10) NULL,
	DGClass nvarchar(2) NULL,
	IMO nvarchar(20) NULL,
	UNNO nvarchar(20) NULL,
	Temperatures float NULL,
	Transhipment bit NULL,
	Custom bit NULL,
	Restow bit NULL,
	SealNo nvarchar(20) NULL
)
GO
CREATE TABLE SYRITIA.dbo.ContActivities (
	ContainerNo nvarchar(17) NULL,
	VesselID nvarchar(10) NULL,
	BrinenoVslId nvarchar(10) NULL,
	Date datetime NULL,
	Activity nvarchar(2) NULL,
	ContStatus nvarchar(3) NULL,
	Tonnage float NULL,
	Operator nvarchar(10) NULL,
	ContAgent nvarchar(10) NULL,
	CyLocation nvarchar(10) NULL,
	Remark nvarchar(100) NULL
)
GO
CREATE TABLE SYRITIA.dbo.contImpBooking (
	Containerno nvarchar(17) NULL,
	VesselID nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	ShipAgent nvarchar(10) NULL,
	ContAgent nvarchar(10) NULL,
	Operator nvarchar(10) NULL,
	Importer nvarchar(50) NULL,
	Tonnage float NULL,
	contStatus nvarchar(3) NULL,
	dgclass nvarchar(2) NULL,
	imo nvarchar(20) NULL,
	unno nvarchar(20) NULL,
	temperature float NULL,
	custom bit NULL,
	restow bit NULL,
	transhipment bit NULL,
	cylocation nvarchar(10) NULL,
	DateInCY datetime NULL,
	Unloaded bit NULL,
	UnloadOn datetime NULL,
	cancellation bit NULL,
	Reason nvarchar(100) NULL
)
GO
CREATE TABLE SYRITIA.dbo.VesselBerth (
	VesselID nvarchar(10) NOT NULL PRIMARY KEY,
	VoyageCode nvarchar(10) NULL,
	SCNNo nvarchar(10) NULL,
	VesselName nvarchar(50) NULL,
	shipAgent nvarchar(10) NULL,
	BerthNo nvarchar(5) NULL,
	ATA datetime NULL,
	ATD datetime NULL
)
GO
CREATE TABLE SYRITIA.dbo.LocationCY (
	Block nvarchar(5) NULL,
	Row nvarchar(5) NULL,
	Bay nvarchar(5) NULL,
	Tier nvarchar(5) NULL,
	Location nvarchar(10) NOT NULL PRIMARY KEY,
	ContainerNo nvarchar(17) NULL,
	NextLoc nvarchar(10) NULL,
	Size float NULL
)
GO
CREATE TABLE SYRITIA.dbo.contStuff (
	ContainerNo nvarchar(17) NULL,
	vesselID nvarchar(10) NULL,
	BRINENOVslID nvarchar(10) NULL,
	DateIn datetime NULL,
	DateOut datetime NULL,
	Type nvarchar(50) NULL,
	OldLocation nvarchar(10) NULL,
	NewLocation nvarchar(10) NULL,
	CargoType nvarchar(10) NULL,
	Refno nvarchar(50) NULL,
	Contractor nvarchar(50) NULL,
	Note nvarchar(50) NULL,
	Size float NULL
)
GO
CREATE TABLE SYRITIA.dbo.contShifting (
	ContainerNo nvarchar(17) NULL,
	Size float NULL,
	vesselID nvarchar(10) NULL,
	BRINENOVslID nvarchar(10) NULL,
	dateShift datetime NULL,
	OldLocation nvarchar(10) NULL,
	NewLocation nvarchar(10) NULL,
	Chargeable bit NULL,
	ActionType nvarchar(1) NULL,
	Remark nvarchar(100) NULL
)
GO
CREATE TABLE SYRITIA.dbo.contCustomChk (
	ContainerNo nvarchar(17) NULL,
	vesselID nvarchar(10) NULL,
	BRINENOVslID nvarchar(10) NULL,
	DateIn datetime NULL,
	OldLocation nvarchar(10) NULL,
	NewLocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.impOutGate (
	containerno nvarchar(17) NULL,
	vesselID nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	contStatus nvarchar(3) NULL,
	contAgent nvarchar(10) NULL,
	operator nvarchar(10) NULL,
	tonnage float NULL,
	datePrepare datetime NULL,
	refnoIID nvarchar(20) NULL,
	custRegNo nvarchar(20) NULL,
	gatePassNo nvarchar(20) NULL,
	activity nvarchar(2) NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.impLandOutGate (
	containerno nvarchar(17) NULL,
	vesselID nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	contStatus nvarchar(3) NULL,
	contAgent nvarchar(10) NULL,
	operator nvarchar(10) NULL,
	tonnage float NULL,
	datePrepare datetime NULL,
	refnoIID nvarchar(20) NULL,
	custRegNo nvarchar(20) NULL,
	gatePassNo nvarchar(20) NULL,
	activity nvarchar(2) NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.expOutGate (
	containerno nvarchar(17) NULL,
	vesselID nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	contStatus nvarchar(3) NULL,
	contAgent nvarchar(10) NULL,
	operator nvarchar(10) NULL,
	tonnage float NULL,
	datePrepare datetime NULL,
	refnoIID nvarchar(20) NULL,
	custRegNo nvarchar(20) NULL,
	gatePassNo nvarchar(20) NULL,
	activity nvarchar(2) NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.expOutbyShip (
	containerno nvarchar(17) NULL,
	vesselID nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	contStatus nvarchar(3) NULL,
	contAgent nvarchar(10) NULL,
	operator nvarchar(10) NULL,
	tonnage float NULL,
	datePrepare datetime NULL,
	isdnno nvarchar(20) NULL,
	shipbayNo nvarchar(20) NULL,
	activity nvarchar(2) NULL,
	cylocation nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.stvVessel (
	VesselID nvarchar(10) NOT NULL,
	VoyageCode nvarchar(10) NOT NULL,
	SCNNo nvarchar(10) NULL,
	VesselName nvarchar(50) NULL,
	shipAgent nvarchar(10) NULL,
	BerthNo nvarchar(5) NULL,
	ATA datetime NULL,
	ATD datetime NULL,
	noGang1 int NULL,
	noGang2 int NULL,
	noGang3 int NULL,
	noGang4 int NULL,
	jentera nvarchar(10) NULL,
	jenteraDesc nvarchar(35) NULL,
	jenPetak nvarchar(10) NULL,
	jenPetakDesc nvarchar(35) NULL,
	tallyClert nvarchar(10) NULL,
	tallyClertDesc nvarchar(35) NULL,
	stevedor nvarchar(10) NULL,
	stevedorDesc nvarchar(35) NULL,
	PRIMARY KEY (VesselID, VoyageCode)
)
GO
CREATE TABLE SYRITIA.dbo.Stv_vsl_job_profile (
	scn_no nvarchar(10) NOT NULL,
	internal_scn nvarchar(10) NOT NULL,
	vsl_id nvarchar(15) NOT NULL,
	vsl_name nvarchar(50) NULL,
	berth_no nvarchar(5) NULL,
	start_date datetime NULL,
	end_date datetime NULL,
	closed bit NULL,
	final_tonnage bit NULL,
	PRIMARY KEY (internal_scn, scn_no, vsl_id)
)
GO
CREATE TABLE SYRITIA.dbo.Stv_daily_job_shift (
	scn_no nvarchar(10) NOT NULL,
	internal_scn nvarchar(10) NOT NULL,
	to_date datetime NOT NULL,
	vsl_id nvarchar(15) NOT NULL,
	shift nvarchar(2) NOT NULL,
	work_id nvarchar(15) NOT NULL,
	request_no nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	start_time datetime NULL,
	end_time datetime NULL,
	ttl_hrs float NULL,
	closed bit NULL,
	PRIMARY KEY (internal_scn, scn_no, shift, to_date, vsl_id, work_id)
)
GO
CREATE TABLE SYRITIA.dbo.book_gang_hdr (
	book_No nvarchar(20) NOT NULL PRIMARY KEY,
	vsl_id nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	ref_no nvarchar(20) NULL,
	scn_no nvarchar(10) NULL,
	internal_scn nvarchar(10) NULL,
	sa nvarchar(14) NULL,
	lsa nvarchar(14) NULL,
	dsa nvarchar(14) NULL,
	lfa nvarchar(14) NULL,
	dfa nvarchar(14) NULL,
	charge_to_acc nvarchar(35) NULL,
	split_charge bit NULL,
	book_date datetime NULL,
	roc_no nvarchar(10) NULL,
	user_id nvarchar(10) NULL,
	tally_clerk nvarchar(14) NULL,
	applicant_name nvarchar(50) NULL,
	applicant_phone nvarchar(15) NULL
)
GO
CREATE TABLE SYRITIA.dbo.book_gang_itm (
	book_No nvarchar(20) NOT NULL,
	request_no nvarchar(15) NULL,
	oprt_type nvarchar(10) NOT NULL,
	gang_co nvarchar(14) NOT NULL,
	shift nvarchar(5) NOT NULL,
	required_on smalldatetime NOT NULL,
	no_of_gang int NULL,
	remark nvarchar(250) NULL,
	internal_scn nvarchar(10) NULL,
	scn_no nvarchar(10) NULL,
	PRIMARY KEY (book_No, gang_co, oprt_type, required_on, shift)
)
GO
CREATE TABLE SYRITIA.dbo.DailyGanglist (
	DailyListID nvarchar(15) NOT NULL PRIMARY KEY,
	request_no nvarchar(15) NULL,
	scn_no nvarchar(10) NULL,
	internal_scn nvarchar(10) NULL,
	vsl_id nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	voyagecode nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	Stevedore nvarchar(14) NULL,
	CreateDate datetime NULL,
	RequiredDate datetime NULL,
	EquipmentCode nvarchar(15) NULL,
	MasterGangCode nvarchar(15) NULL,
	CargoGearsCode nvarchar(15) NULL,
	Counter int NULL,
	shift nvarchar(2) NULL,
	pic_1 nvarchar(15) NULL,
	pic_2 nvarchar(15) NULL,
	pic_3 nvarchar(15) NULL,
	pic_4 nvarchar(15) NULL,
	pic_5 nvarchar(15) NULL,
	finalize bit NULL
)
GO
CREATE TABLE SYRITIA.dbo.DailyGanglistItem (
	DailyListID nvarchar(15) NOT NULL,
	WorkID nvarchar(15) NOT NULL,
	request_no nvarchar(15) NULL,
	book_no nvarchar(20) NULL,
	MasterGangCode nvarchar(15) NULL,
	Stevedore nvarchar(15) NULL,
	Name nvarchar(50) NULL,
	NRIC nvarchar(15) NULL,
	Passport nvarchar(20) NULL,
	Category nvarchar(10) NULL,
	Counter int NULL,
	PRIMARY KEY (DailyListID, WorkID)
)
GO
CREATE TABLE SYRITIA.dbo.MasterGanglist (
	code nvarchar(15) NOT NULL PRIMARY KEY,
	Stevedore nvarchar(14) NULL,
	license nvarchar(50) NULL,
	Submit datetime NULL,
	expiry datetime NULL,
	Equipment bit NULL,
	EquipmentCode nvarchar(10) NULL,
	EquipmentDate datetime NULL,
	Counter int NULL
)
GO
CREATE TABLE SYRITIA.dbo.MasterGanglistItem (
	code nvarchar(15) NOT NULL,
	Stevedore nvarchar(14) NULL,
	WorkID nvarchar(15) NOT NULL,
	name nvarchar(50) NULL,
	IC nvarchar(17) NULL,
	Passport nvarchar(20) NULL,
	Permit nvarchar(10) NULL,
	PermitExpiry datetime NULL,
	addr1 nvarchar(50) NULL,
	addr2 nvarchar(50) NULL,
	addr3 nvarchar(50) NULL,
	Category nvarchar(2) NULL,
	GreenCard bit NULL,
	IssuedDate datetime NULL,
	Counter int NULL,
	Safety bit NULL,
	SafetyDate datetime NULL,
	BRINENO_passNo nvarchar(10) NULL,
	PRIMARY KEY (WorkID, code)
)
GO
CREATE TABLE SYRITIA.dbo.EquipmentList (
	code nvarchar(15) NOT NULL PRIMARY KEY,
	Stevedore nvarchar(15) NULL,
	Submit datetime NULL,
	expiry datetime NULL,
	MasterGang bit NULL,
	MasterGangCode nvarchar(10) NULL,
	MasterGangDate datetime NULL,
	Counter int NULL
)
GO
CREATE TABLE SYRITIA.dbo.EquipmentlistItem (
	code nvarchar(15) NOT NULL,
	particulars nvarchar(20) NOT NULL,
	Stevedore nvarchar(10) NULL,
	Class nvarchar(2) NOT NULL,
	ID_Chasis nvarchar(15) NOT NULL,
	Quantity int NULL,
	GrossWeight float NULL,
	Volume float NULL,
	Length float NULL,
	PowerSource int NULL,
	InsuranceNo nvarchar(20) NULL,
	RoadTax nvarchar(20) NULL,
	PermitNo nvarchar(20) NULL,
	MaxLoad float NULL,
	Operator int NULL,
	SafetyDept bit NULL,
	DateInspect datetime NULL,
	Condition nvarchar(2) NULL,
	Remark nvarchar(250) NULL,
	tariff_code nvarchar(10) NULL,
	chargesCode nvarchar(10) NULL,
	PRIMARY KEY (Class, code, particulars, ID_Chasis)
)
GO
CREATE TABLE SYRITIA.dbo.BRINENOEquipmentList (
	code nvarchar(15) NOT NULL PRIMARY KEY,
	Stevedore nvarchar(15) NULL,
	Submit datetime NULL,
	expiry datetime NULL,
	MasterGang bit NULL,
	MasterGangCode nvarchar(10) NULL,
	MasterGangDate datetime NULL,
	Counter int NULL
)
GO
CREATE TABLE SYRITIA.dbo.BRINENOEquipmentlistItem (
	particulars nvarchar(20) NOT NULL,
	Class nvarchar(2) NOT NULL,
	ID_Chasis nvarchar(15) NOT NULL,
	Quantity int NULL,
	GrossWeight float NULL,
	Volume float NULL,
	Length float NULL,
	PowerSource int NULL,
	InsuranceNo nvarchar(20) NULL,
	RoadTax nvarchar(20) NULL,
	PermitNo nvarchar(20) NULL,
	MaxLoad float NULL,
	Operator int NULL,
	SafetyDept bit NULL,
	DateInspect datetime NULL,
	Condition nvarchar(2) NULL,
	Remark nvarchar(250) NULL,
	tariff_code nvarchar(10) NULL,
	ChargesCode nvarchar(10) NULL,
	PRIMARY KEY (Class, particulars, ID_Chasis)
)
GO
CREATE TABLE SYRITIA.dbo.CargoGears (
	ListNo nvarchar(15) NOT NULL PRIMARY KEY,
	Stevedore nvarchar(14) NULL,
	CreateDate datetime NULL,
	RequiredDate datetime NULL,
	EquipmentCode nvarchar(15) NULL,
	DailyGang nvarchar(15) NULL,
	Counter int NULL
)
GO
CREATE TABLE SYRITIA.dbo.CargoGearsItem (
	Item nvarchar(35) NOT NULL,
	ListNo nvarchar(15) NOT NULL,
	Stevedore nvarchar(14) NULL,
	RequiredDate datetime NULL,
	WorkID nvarchar(15) NULL,
	DailyListID nvarchar(15) NULL,
	Counter int NULL,
	PRIMARY KEY (Item, ListNo)
)
GO
CREATE TABLE SYRITIA.dbo.CargoGearsQuantity (
	ListParticular nvarchar(25) NOT NULL,
	ListNo nvarchar(15) NOT NULL,
	ListItem nvarchar(35) NOT NULL,
	Quantity nvarchar(10) NULL,
	Description nvarchar(50) NULL,
	ChasisNo nvarchar(35) NULL,
	PRIMARY KEY (ListItem, ListNo, ListParticular)
)
GO
CREATE TABLE SYRITIA.dbo.WorkersInformation (
	workID nvarchar(15) NOT NULL PRIMARY KEY,
	name nvarchar(50) NULL,
	NRIC nvarchar(17) NULL,
	Passport nvarchar(20) NULL,
	Permit nvarchar(10) NULL,
	PermitExpiry datetime NULL,
	addr1 nvarchar(50) NULL,
	addr2 nvarchar(50) NULL,
	addr3 nvarchar(50) NULL,
	Category nvarchar(2) NULL,
	GreenCard bit NULL,
	IssuedDate datetime NULL,
	Safety bit NULL,
	SafetyDate datetime NULL,
	BRINENO_passNo nvarchar(10) NULL,
	pass_type nvarchar(1) NULL,
	isBanned bit NULL,
	banned_remark nvarchar(250) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Stevedor (
	code nvarchar(10) NOT NULL PRIMARY KEY,
	name nvarchar(50) NULL,
	addr1 nvarchar(50) NULL,
	addr2 nvarchar(50) NULL,
	addr3 nvarchar(50) NULL,
	addr4 varchar(10) NULL,
	license nvarchar(50) NULL,
	expiry datetime NULL,
	regDate datetime NULL,
	PIC nvarchar(35) NULL,
	picNRIC nvarchar(14) NULL,
	tel nvarchar(12) NULL,
	fax nvarchar(12) NULL,
	rocNo nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.EquipmentCondition (
	Code nvarchar(10) NOT NULL PRIMARY KEY,
	Description nvarchar(30) NULL
)
GO
CREATE TABLE SYRITIA.dbo.EquipmentClass (
	Code nvarchar(2) NOT NULL PRIMARY KEY,
	Description nvarchar(35) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Extrahdr (
	ref_no nvarchar(20) NULL,
	scn nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvVoucher (
	VoucherNo nvarchar(15) NULL,
	scn_no nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvBooking (
	book_no nvarchar(20) NULL,
	scn_no nvarchar(10) NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvBookingItem (
	book_no nvarchar(20) NULL,
	request_no nvarchar(15) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Stv_staff_profile (
	staff_id nvarchar(15) NULL,
	name nvarchar(50) NULL
)
GO
CREATE TABLE SYRITIA.dbo.Stv_Daily_Cargo_Gear_hdr (
	dg_no nvarchar(15) NOT NULL,
	request_no nvarchar(15) NULL,
	internal_scn nvarchar(10) NOT NULL,
	scn_no nvarchar(10) NOT NULL,
	is_load bit NULL,
	cargo_code nvarchar(4) NULL,
	cargo_type nvarchar(5) NULL,
	required_on smalldatetime NULL,
	shift nvarchar(5) NULL,
	sa nvarchar(14) NULL,
	stevedore nvarchar(14) NULL,
	EquipmentCode nvarchar(15) NULL,
	no_labour int NULL,
	create_date datetime NULL,
	start_time datetime NULL,
	end_time datetime NULL,
	charge_to nvarchar(14) NULL,
	PRIMARY KEY (dg_no, internal_scn, scn_no)
)
GO
CREATE TABLE SYRITIA.dbo.Stv_Daily_Cargo_Gear_itm (
	dg_no nvarchar(15) NOT NULL,
	equipment_class nvarchar(10) NOT NULL,
	particulars nvarchar(20) NOT NULL,
	EquipmentCode nvarchar(15) NOT NULL,
	id_chasis nvarchar(15) NOT NULL,
	request_no nvarchar(15) NULL,
	is_good bit NULL,
	Qty float NULL,
	tariff_code nvarchar(10) NULL,
	remark nvarchar(250) NULL,
	PRIMARY KEY (EquipmentCode, dg_no, equipment_class, particulars, id_chasis)
)
GO
CREATE TABLE SYRITIA.dbo.Stv_LKK_hdr (
	lkk_no nvarchar(15) NOT NULL,
	scn_no nvarchar(10) NOT NULL,
	internal_scn nvarchar(10) NOT NULL,
	shift nvarchar(5) NOT NULL,
	vsl_id nvarchar(15) NOT NULL,
	vsl_name nvarchar(50) NULL,
	request_no nvarchar(15) NULL,
	create_on datetime NULL,
	is_load bit NULL,
	stevedore nvarchar(14) NULL,
	sa nvarchar(14) NULL,
	tally_clerk nvarchar(14) NULL,
	Agent nvarchar(14) NULL,
	start_time datetime NULL,
	end_time datetime NULL,
	ttl_tonnage float NULL,
	ttl_complete float NULL,
	balance float NULL,
	ttl_nett float NULL,
	ttl_gross float NULL,
	ttl_working_hrs float NULL,
	ttl_delay float NULL,
	remark nvarchar(250) NULL,
	ThirdShiftVoucher bit NULL,
	PRIMARY KEY (internal_scn, lkk_no, scn_no, shift, vsl_id)
)
GO
CREATE TABLE SYRITIA.dbo.Stv_LKK_Hatch_hdr (
	lkk_no nvarchar(15) NOT NULL,
	hatch_no nvarchar(2) NOT NULL,
	request_no nvarchar(15) NULL,
	is_load bit NULL,
	cargo_code nvarchar(4) NULL,
	cargo_type nvarchar(50) NULL,
	required_on datetime NULL,
	start_time datetime NULL,
	end_time datetime NULL,
	rest_time smalldatetime NULL,
	hatch_wrkHrs float NULL,
	no_gang int NULL,
	tonnage float NULL,
	nett float NULL,
	gross float NULL,
	delay float NULL,
	equipment nvarchar(250) NULL,
	tpgh_code nvarchar(5) NULL,
	stevedore nvarchar(14) NULL,
	ref_shifting_no nvarchar(15) NULL,
	PRIMARY KEY (hatch_no, lkk_no)
)
GO
CREATE TABLE SYRITIA.dbo.Stv_Hatch_itm (
	lkk_no nvarchar(15) NOT NULL,
	hatch_no nvarchar(2) NOT NULL,
	start_time datetime NOT NULL,
	request_no nvarchar(15) NULL,
	activity_code nvarchar(5) NULL,
	delay_code nvarchar(5) NOT NULL,
	delay_start datetime NULL,
	delay_end datetime NULL,
	delay_hours float NULL,
	fa_code nvarchar(14) NULL,
	updated_by nvarchar(15) NULL,
	add_date datetime NULL,
	update_date datetime NULL,
	PRIMARY KEY (hatch_no, lkk_no, delay_code, start_time)
)
GO
CREATE TABLE SYRITIA.dbo.StvLKK (
	LKKNo nvarchar(15) NULL,
	VesselID nvarchar(10) NULL,
	VoyageCode nvarchar(10) NULL,
	SCNNo nvarchar(10) NULL,
	VesselName nvarchar(50) NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvLKKItem (
	LKKNo nvarchar(15) NULL,
	HatchNo nvarchar(15) NULL,
	Tonnage float NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvLKKDesc (
	LKKNo nvarchar(15) NULL,
	Description nvarchar(250) NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvVesselBerth (
	vsl_id nvarchar(15) NOT NULL PRIMARY KEY,
	VoyageCode nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	scn_no nvarchar(10) NULL,
	vsl_name nvarchar(50) NULL,
	Stevedore nvarchar(10) NULL,
	CargoLocation nvarchar(50) NULL,
	berth_no nvarchar(5) NULL,
	Date datetime NULL,
	sa nvarchar(14) NULL,
	TallyClerk nvarchar(14) NULL,
	GangType nvarchar(10) NULL,
	CargoType nvarchar(10) NULL,
	Operation nvarchar(10) NULL,
	jentera nvarchar(35) NULL,
	jenPetak nvarchar(35) NULL,
	Equipment nvarchar(50) NULL,
	noGang1 int NULL,
	noGang2 int NULL,
	noGang3 int NULL,
	Remark nvarchar(250) NULL,
	VesselID nvarchar(10) NULL,
	SCNNo nvarchar(10) NULL,
	VesselName nvarchar(50) NULL,
	shipAgent nvarchar(10) NULL,
	BerthNo nvarchar(5) NULL,
	ATA datetime NULL,
	ATD datetime NULL
)
GO
CREATE TABLE SYRITIA.dbo.StvVesselDriver (
	vsl_id nvarchar(15) NULL,
	voyagecode nvarchar(10) NULL,
	brinenoVslID nvarchar(10) NULL,
	scn_no nvarchar(10) NULL,
	vsl_name nvarchar(50) NULL,
	Stevedore nvarchar(10) NULL,
	DateGang datetime NULL,
	WorkID nvarchar(15) NOT NULL PRIMARY KEY,
	Category nvarchar(2) NULL,
	DateShift1 datetime NULL,
	Machine1 nvarchar(10) NULL,
	WorkPlace1 nvarchar(35) NULL,
	WorkTime1 nvarchar(5) NULL,
	DateShift2 datetime NULL,
	Machine2 nvarchar(10) NULL,
	WorkPlace2 nvarchar(35) NULL,
	WorkTime2 nvarchar(5) NULL,
	DateShift3 datetime NULL,
	Machine3 nvarchar(10) NULL,
	WorkPlace3 nvarchar(35) NULL,
	WorkTime3 nvarchar(5) NULL,
	GangID int NULL,
	COUNTER int NULL
)
GO
CREATE TABLE SYRITIA.dbo.outurn_hdr (
	outurn_no nvarchar(15) NOT NULL PRIMARY KEY,
	scn_no nvarchar(10) NULL,
	vsl_ID nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	berth_no nvarchar(5) NULL,
	berthed datetime NULL,
	sailed datetime NULL,
	stevedore nvarchar(14) NULL,
	agent nvarchar(14) NULL,
	TallyCo nvarchar(14) NULL,
	outurn_date datetime NULL,
	shift nvarchar(5) NULL,
	time_from datetime NULL,
	time_to datetime NULL,
	no_of_gang int NULL,
	delay_remark nvarchar(350) NULL
)
GO
CREATE TABLE SYRITIA.dbo.outurn_item (
	outurn_no nvarchar(15) NOT NULL,
	shift nvarchar(5) NOT NULL,
	date datetime NOT NULL,
	hatch_no nvarchar(10) NOT NULL,
	tonne float NULL,
	tonne_complete float NULL,
	tonne_balance float NULL,
	type nvarchar(10) NULL,
	cargo_type nvarchar(5) NULL,
	no_of_package int NULL,
	PRIMARY KEY (date, hatch_no, outurn_no, shift)
)
GO
CREATE TABLE SYRITIA.dbo.shift_cargo_hdr (
	book_no nvarchar(20) NOT NULL,
	scn_no nvarchar(10) NOT NULL,
	internal_scn nvarchar(10) NOT NULL,
	request_no nvarchar(15) NULL,
	vsl_id nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	book_date datetime NULL,
	shift nvarchar(5) NULL,
	ship_agent nvarchar(6) NULL,
	roc_no nvarchar(10) NULL,
	user_id nvarchar(10) NULL,
	applicant_co nvarchar(35) NULL,
	applicant_name nvarchar(50) NULL,
	applicant_phone nvarchar(15) NULL,
	remarks nvarchar(250) NULL,
	PRIMARY KEY (book_no, scn_no, internal_scn)
)
GO
CREATE TABLE SYRITIA.dbo.shift_cargo_item (
	book_no nvarchar(20) NOT NULL,
	type_of_cargo nvarchar(6) NOT NULL,
	shift_date datetime NOT NULL,
	request_no nvarchar(15) NULL,
	is_load bit NULL,
	shift_qnty float NULL,
	deck nvarchar(6) NULL,
	shift_category nvarchar(2) NULL,
	machine_equipment nvarchar(250) NULL,
	PRIMARY KEY (book_no, shift_date, type_of_cargo)
)
GO
CREATE TABLE SYRITIA.dbo.machinery_hdr (
	book_no nvarchar(20) NOT NULL,
	scn_no nvarchar(10) NOT NULL,
	internal_scn nvarchar(10) NOT NULL,
	request_no nvarchar(15) NULL,
	is_load bit NULL,
	vsl_id nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	roc_no nvarchar(10) NULL,
	user_id nvarchar(10) NULL,
	refNo nvarchar(20) NULL,
	note nvarchar(250) NULL,
	ship_agent nvarchar(6) NULL,
	charge_to_acc nvarchar(15) NULL,
	book_date datetime NULL,
	applicant_name nvarchar(35) NULL,
	applicant_phone nvarchar(15) NULL,
	PRIMARY KEY (book_no, scn_no, internal_scn)
)
GO
CREATE TABLE SYRITIA.dbo.machinery_item (
	book_no nvarchar(20) NOT NULL,
	running_no nvarchar(15) NOT NULL,
	type nvarchar(1) NULL,
	request_no nvarchar(15) NULL,
	equipment nvarchar(10) NULL,
	particulars nvarchar(20) NULL,
	ID_Chasis nvarchar(15) NULL,
	used_on datetime NULL,
	used_from datetime NULL,
	used_to datetime NULL,
	required_no int NULL,
	location nvarchar(35) NULL,
	remark nvarchar(250) NULL,
	shift nvarchar(2) NULL,
	rentalby nvarchar(1) NULL,
	tonnage decimal(18, 2) NULL,
	charge_to nvarchar(14) NULL,
	PRIMARY KEY (book_no, running_no)
)
GO
CREATE TABLE SYRITIA.dbo.LKK_Hdr (
	LKKNo nvarchar(15) NOT NULL PRIMARY KEY,
	Date datetime NULL,
	SCNno nvarchar(10) NULL,
	VesselID nvarchar(10) NULL,
	VesselName nvarchar(50) NULL,
	scn_no nvarchar(10) NULL,
	vsl_id nvarchar(15) NULL,
	vsl_name nvarchar(50) NULL,
	VoyageCode nvarchar(10) NULL,
	berth_no nvarchar(5) NULL,
	Berthed datetime NULL,
	Sailed datetime NULL,
	TallyClerk nvarchar(35) NULL,
	TallyCo nvarchar(50) NULL,
	Agent nvarchar(35) NULL,
	Stevedore nvarchar(14) NULL,
	TurnNo nvarchar(10) NULL,
	StartWork datetime NULL,
	EndWork datetime NULL,
	Equipment nvarchar(50) NULL,
	Total_Tonnage float NULL,
	Complete_Tonnage float NULL,
	Balance_Tonnage float NULL,
	Nett float NULL,
	Gross float NULL,
	Total_Working_Hours real NULL,
	Delay int NULL,
	Remark nvarchar(250) NULL
)
GO
CREATE TABLE SYRITIA.dbo.LKK_Hatch_Hdr (
	LKKNo nvarchar(15) NOT NULL,
	HatchNo nvarchar(15) NOT NULL,
	Type nvarchar(10) NULL,
	Shift nvarchar(5) NULL,
	NoGang int NULL,
	Tonnage float NULL,
	Nett float NULL,
	Gross float NULL,
	Delay float NULL,
	PRIMARY KEY (HatchNo, LKKNo)
)
GO
CREATE TABLE SYRITIA.dbo.LKK_Hatch_Time (
	LKKNo nvarchar(15) NOT NULL,
	Petak nvarchar(15) NOT NULL,
	Time smalldatetime NOT NULL,
	Shift nvarchar(5) NULL,
	PRIMARY KEY (LKKNo, Petak, Time)
)
GO
CREATE TABLE SYRITIA.dbo.LKK_Hatch_Cargo (
	LKKNo nvarchar(15) NOT NULL,
	Hatch nvarchar(15) NOT NULL,
	Time smalldatetime NOT NULL,
	TimeDesc nvarchar(5) NOT NULL,
	Shift nvarchar(5) NULL,
	Cargo nvarchar(35) NULL,
	Delaycode nvarchar(20) NULL,
	Operation nvarchar(20) NULL,
	ActivityCode nvarchar(20) NULL,
	PRIMARY KEY (Hatch, LKKNo, Time, TimeDesc)
)
GO
CREATE TABLE SYRITIA.dbo.LKK_Hatch_Delay (
	LKKNo nvarchar(15) NULL,
	Hatch nvarchar(15) NULL,
	Time smalldatetime NULL,
	Delaycode nvarchar(20) NULL
)
GO
