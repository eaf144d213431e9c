USE SYRITIA
GO
CREATE PROCEDURE dbo.brineno_InsertSKI @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @shipAgent nvarchar(10), @containerno nvarchar(17), @contStatus nvarchar(3), @contAgent nvarchar(10), @importer nvarchar(50), @tonnage float, @transhipment bit, @restow bit, @custom bit, @dgclass nvarchar(2), @imo nvarchar(20), @unno nvarchar(20), @temperature float
AS
BEGIN
	INSERT INTO contImpBooking (Containerno, VesselID, brinenoVslID, ShipAgent, ContAgent, Importer, Tonnage, contStatus, dgclass, imo, unno, temperature, custom, restow, transhipment, Unloaded, cancellation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @shipAgent, @contAgent, @importer, @tonnage, @contStatus, @dgclass, @imo, @unno, @temperature, @custom, @restow, @transhipment, 0, 0)
END
GO
CREATE PROCEDURE dbo.brineno_UpdateSKI @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @shipAgent nvarchar(10), @containerno nvarchar(17), @contStatus nvarchar(3), @contAgent nvarchar(10), @importer nvarchar(50), @tonnage float, @transhipment bit, @restow bit, @custom bit, @dgclass nvarchar(2), @imo nvarchar(20), @unno nvarchar(20), @temperature float
AS
BEGIN
	UPDATE contImpBooking SET ShipAgent = @shipAgent, ContAgent = @contAgent, Importer = @importer, Tonnage = @tonnage, contStatus = @contStatus, dgclass = @dgclass, imo = @imo, unno = @unno, temperature = @temperature, custom = @custom, restow = @restow, transhipment = @transhipment
	WHERE Containerno = @containerno AND VesselID = @vesselID AND brinenoVslID = @brinenoVslID
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateContActivitySKI @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @activity nvarchar(2), @operator nvarchar(10), @containerno nvarchar(17), @contStatus nvarchar(3), @contAgent nvarchar(10), @cylocation nvarchar(10), @cylocationNext nvarchar(10), @tonnage float, @Size float, @transhipment bit, @restow bit, @custom bit, @dgclass nvarchar(2), @imo nvarchar(20), @unno nvarchar(20), @temperature float, @sealno nvarchar(20), @shipAgent nvarchar(10), @importer nvarchar(50)
AS
BEGIN
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, GETDATE(), @activity, @contStatus, @tonnage, @operator, @contAgent, @cylocation)
	IF EXISTS (SELECT containerno FROM ContCurrentCY WHERE containerno = @containerno)
	BEGIN
		UPDATE ContCurrentCY SET status = @contStatus, tonnage = @tonnage, operator = @operator, contAgent = @contAgent, cylocation = @cylocation, vesselID = @vesselID, BRINENOVslID = @brinenoVslID, DGClass = @dgclass, IMO = @imo, UNNO = @unno, Temperatures = @temperature, Transhipment = @transhipment, Custom = @custom, Restow = @restow, SealNo = @sealno
		WHERE containerno = @containerno
	END
	ELSE
	BEGIN
		INSERT INTO ContCurrentCY (containerno, status, tonnage, operator, contAgent, cylocation, vesselID, BRINENOVslID, DGClass, IMO, UNNO, Temperatures, Transhipment, Custom, Restow, SealNo)
		VALUES (@containerno, @contStatus, @tonnage, @operator, @contAgent, @cylocation, @vesselID, @brinenoVslID, @dgclass, @imo, @unno, @temperature, @transhipment, @custom, @restow, @sealno)
	END
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocation
	IF @Size > 20
	BEGIN
		UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocationNext
	END
	UPDATE contImpBooking SET Unloaded = 1, UnloadOn = GETDATE(), DateInCY = GETDATE(), cylocation = @cylocation, Operator = @operator, ShipAgent = @shipAgent, Importer = @importer
	WHERE Containerno = @containerno AND VesselID = @vesselID AND brinenoVslID = @brinenoVslID
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateStuffingBefore @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @activity nvarchar(2), @contStatus nvarchar(3), @operator nvarchar(10), @containerno nvarchar(17), @contAgent nvarchar(10), @oldlocation nvarchar(10), @tonnage float, @size float, @cargotype nvarchar(10), @refno nvarchar(50), @contractor nvarchar(50), @note nvarchar(50), @Type nvarchar(50), @dateIn datetime
AS
BEGIN
	INSERT INTO contStuff (ContainerNo, vesselID, BRINENOVslID, DateIn, Type, OldLocation, NewLocation, CargoType, Refno, Contractor, Note, Size)
	VALUES (@containerno, @vesselID, @brinenoVslID, @dateIn, @Type, @oldlocation, '', @cargotype, @refno, @contractor, @note, @size)
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation, Remark)
	VALUES (@containerno, @vesselID, @brinenoVslID, @dateIn, @activity, @contStatus, @tonnage, @operator, @contAgent, @oldlocation, @Type)
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateStuffingDone @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @activity nvarchar(2), @contStatus nvarchar(3), @containerno nvarchar(17), @tonnage float, @Size float, @operator nvarchar(10), @contAgent nvarchar(10), @cylocation nvarchar(10), @cylocationNext nvarchar(10), @dateout datetime
AS
BEGIN
	UPDATE contStuff SET NewLocation = @cylocation, DateOut = @dateout
	WHERE ContainerNo = @containerno AND vesselID = @vesselID AND BRINENOVslID = @brinenoVslID AND (NewLocation = '' OR NewLocation IS NULL)
	UPDATE LocationCY SET ContainerNo = '' WHERE ContainerNo = @containerno
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocation
	IF @Size > 20
	BEGIN
		UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocationNext
	END
	UPDATE ContCurrentCY SET status = @contStatus, tonnage = @tonnage, operator = @operator, contAgent = @contAgent, cylocation = @cylocation
	WHERE containerno = @containerno
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @dateout, @activity, @contStatus, @tonnage, @operator, @contAgent, @cylocation)
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateStuffingData @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @containerno nvarchar(17), @cargotype nvarchar(10), @refno nvarchar(50), @contractor nvarchar(50), @note nvarchar(50), @dateIn datetime
AS
BEGIN
	UPDATE contStuff SET CargoType = @cargotype, Refno = @refno, Contractor = @contractor, Note = @note, DateIn = @dateIn
	WHERE ContainerNo = @containerno AND vesselID = @vesselID AND BRINENOVslID = @brinenoVslID
END
GO
CREATE PROCEDURE dbo.BRINENO_DeleteStuffingData @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @containerno nvarchar(17), @Type nvarchar(50), @cylocation nvarchar(10), @cylocationNext nvarchar(10), @activity nvarchar(2), @size float
AS
BEGIN
	DELETE FROM contStuff WHERE ContainerNo = @containerno AND vesselID = @vesselID AND BRINENOVslID = @brinenoVslID AND Type = @Type
	DELETE FROM ContActivities WHERE ContainerNo = @containerno AND VesselID = @vesselID AND BrinenoVslId = @brinenoVslID AND Activity = @activity
	UPDATE LocationCY SET ContainerNo = '' WHERE Location = @cylocation AND ContainerNo = @containerno
	IF @size > 20
	BEGIN
		UPDATE LocationCY SET ContainerNo = '' WHERE Location = @cylocationNext AND ContainerNo = @containerno
	END
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateShifting @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @activity nvarchar(2), @operator nvarchar(10), @containerno nvarchar(17), @contStatus nvarchar(3), @contAgent nvarchar(10), @oldcylocation1 nvarchar(10), @newcylocation1 nvarchar(10), @oldcylocation2 nvarchar(10), @newcylocation2 nvarchar(10), @tonnage float, @size float, @transhipment bit, @restow bit, @custom bit, @dgclass nvarchar(2), @imo nvarchar(20), @unno nvarchar(20), @temperature float, @sealno nvarchar(20), @chargeable bit, @remark nvarchar(100), @dateShift datetime, @actionType nvarchar(1)
AS
BEGIN
	INSERT INTO contShifting (ContainerNo, Size, vesselID, BRINENOVslID, dateShift, OldLocation, NewLocation, Chargeable, ActionType, Remark)
	VALUES (@containerno, @size, @vesselID, @brinenoVslID, @dateShift, @oldcylocation1, @newcylocation1, @chargeable, @actionType, @remark)
	UPDATE LocationCY SET ContainerNo = '' WHERE Location = @oldcylocation1 AND ContainerNo = @containerno
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @newcylocation1
	IF @size > 20
	BEGIN
		UPDATE LocationCY SET ContainerNo = '' WHERE Location = @oldcylocation2 AND ContainerNo = @containerno
		UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @newcylocation2
	END
	UPDATE ContCurrentCY SET cylocation = @newcylocation1, status = @contStatus, tonnage = @tonnage, operator = @operator, contAgent = @contAgent, DGClass = @dgclass, IMO = @imo, UNNO = @unno, Temperatures = @temperature, Transhipment = @transhipment, Custom = @custom, Restow = @restow, SealNo = @sealno
	WHERE containerno = @containerno
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation, Remark)
	VALUES (@containerno, @vesselID, @brinenoVslID, @dateShift, @activity, @contStatus, @tonnage, @operator, @contAgent, @newcylocation1, @remark)
END
GO
CREATE PROCEDURE dbo.BRINENO_DeleteShifting @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @activity nvarchar(2), @containerno nvarchar(17), @oldcylocation1 nvarchar(10), @newcylocation1 nvarchar(10), @oldcylocation2 nvarchar(10), @newcylocation2 nvarchar(10), @size float
AS
BEGIN
	DELETE FROM contShifting WHERE ContainerNo = @containerno AND vesselID = @vesselID AND BRINENOVslID = @brinenoVslID AND OldLocation = @oldcylocation1 AND NewLocation = @newcylocation1
	UPDATE LocationCY SET ContainerNo = '' WHERE Location = @newcylocation1 AND ContainerNo = @containerno
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @oldcylocation1
	IF @size > 20
	BEGIN
		UPDATE LocationCY SET ContainerNo = '' WHERE Location = @newcylocation2 AND ContainerNo = @containerno
		UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @oldcylocation2
	END
	UPDATE ContCurrentCY SET cylocation = @oldcylocation1 WHERE containerno = @containerno
	DELETE FROM ContActivities WHERE ContainerNo = @containerno AND VesselID = @vesselID AND BrinenoVslId = @brinenoVslID AND Activity = @activity AND CyLocation = @newcylocation1
END
GO
CREATE PROCEDURE dbo.BRINENO_CheckYardProfile @cylocation nvarchar(10), @cylocationBefore nvarchar(10), @validlocation int OUTPUT
AS
BEGIN
	SET @validlocation = (SELECT COUNT(*) FROM LocationCY WHERE Location = @cylocation AND (ContainerNo IS NULL OR ContainerNo = ''))
	IF @cylocationBefore <> ''
	BEGIN
		IF NOT EXISTS (SELECT Location FROM LocationCY WHERE Location = @cylocationBefore AND NextLoc = @cylocation)
		BEGIN
			SET @validlocation = 0
		END
	END
END
GO
CREATE PROCEDURE dbo.BRINENO_CheckYardProfileAfter @cylocation nvarchar(10), @cylocationAfter nvarchar(10), @validlocation int OUTPUT
AS
BEGIN
	SET @validlocation = (SELECT COUNT(*) FROM LocationCY WHERE Location = @cylocationAfter AND (ContainerNo IS NULL OR ContainerNo = ''))
	IF NOT EXISTS (SELECT Location FROM LocationCY WHERE Location = @cylocation AND NextLoc = @cylocationAfter)
	BEGIN
		SET @validlocation = 0
	END
END
GO
CREATE PROCEDURE dbo.BRINENO_InsertImpGateOut @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @contStatus nvarchar(3), @contAgent nvarchar(10), @operator nvarchar(10), @tonnage float, @datePrepare datetime, @refnoIID nvarchar(20), @custRegNo nvarchar(20), @gatePassNo nvarchar(20), @activity nvarchar(2), @cylocation nvarchar(10)
AS
BEGIN
	INSERT INTO impOutGate (containerno, vesselID, brinenoVslID, contStatus, contAgent, operator, tonnage, datePrepare, refnoIID, custRegNo, gatePassNo, activity, cylocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @contStatus, @contAgent, @operator, @tonnage, @datePrepare, @refnoIID, @custRegNo, @gatePassNo, @activity, @cylocation)
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @datePrepare, @activity, @contStatus, @tonnage, @operator, @contAgent, @cylocation)
	UPDATE LocationCY SET ContainerNo = '' WHERE ContainerNo = @containerno
	UPDATE ContCurrentCY SET cylocation = '' WHERE containerno = @containerno
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateImpGateOut @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @datePrepare datetime, @refnoIID nvarchar(20), @custRegNo nvarchar(20), @gatePassNo nvarchar(20), @cylocation nvarchar(10)
AS
BEGIN
	UPDATE impOutGate SET datePrepare = @datePrepare, refnoIID = @refnoIID, custRegNo = @custRegNo, gatePassNo = @gatePassNo, cylocation = @cylocation
	WHERE containerno = @containerno AND vesselID = @vesselID AND brinenoVslID = @brinenoVslID
END
GO
CREATE PROCEDURE dbo.BRINENO_DeleteImpGateOut @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @cylocation nvarchar(10), @activity nvarchar(2)
AS
BEGIN
	DELETE FROM impOutGate WHERE containerno = @containerno AND vesselID = @vesselID AND brinenoVslID = @brinenoVslID
	DELETE FROM ContActivities WHERE ContainerNo = @containerno AND VesselID = @vesselID AND BrinenoVslId = @brinenoVslID AND Activity = @activity
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocation
	UPDATE ContCurrentCY SET cylocation = @cylocation WHERE containerno = @containerno
END
GO
CREATE PROCEDURE dbo.BRINENO_InsertImpLandGateOut @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @contStatus nvarchar(3), @contAgent nvarchar(10), @operator nvarchar(10), @tonnage float, @datePrepare datetime, @refnoIID nvarchar(20), @custRegNo nvarchar(20), @gatePassNo nvarchar(20), @activity nvarchar(2), @cylocation nvarchar(10)
AS
BEGIN
	INSERT INTO impLandOutGate (containerno, vesselID, brinenoVslID, contStatus, contAgent, operator, tonnage, datePrepare, refnoIID, custRegNo, gatePassNo, activity, cylocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @contStatus, @contAgent, @operator, @tonnage, @datePrepare, @refnoIID, @custRegNo, @gatePassNo, @activity, @cylocation)
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @datePrepare, @activity, @contStatus, @tonnage, @operator, @contAgent, @cylocation)
	UPDATE LocationCY SET ContainerNo = '' WHERE ContainerNo = @containerno
	UPDATE ContCurrentCY SET cylocation = '' WHERE containerno = @containerno
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateImpLandGateOut @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @datePrepare datetime, @refnoIID nvarchar(20), @custRegNo nvarchar(20), @gatePassNo nvarchar(20), @cylocation nvarchar(10)
AS
BEGIN
	UPDATE impLandOutGate SET datePrepare = @datePrepare, refnoIID = @refnoIID, custRegNo = @custRegNo, gatePassNo = @gatePassNo, cylocation = @cylocation
	WHERE containerno = @containerno AND vesselID = @vesselID AND brinenoVslID = @brinenoVslID
END
GO
CREATE PROCEDURE dbo.BRINENO_DeleteImpLandGateOut @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @cylocation nvarchar(10), @activity nvarchar(2)
AS
BEGIN
	DELETE FROM impLandOutGate WHERE containerno = @containerno AND vesselID = @vesselID AND brinenoVslID = @brinenoVslID
	DELETE FROM ContActivities WHERE ContainerNo = @containerno AND VesselID = @vesselID AND BrinenoVslId = @brinenoVslID AND Activity = @activity
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocation
	UPDATE ContCurrentCY SET cylocation = @cylocation WHERE containerno = @containerno
END
GO
CREATE PROCEDURE dbo.BRINENO_InsertExpOutByShip @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @contStatus nvarchar(3), @contAgent nvarchar(10), @operator nvarchar(10), @tonnage float, @datePrepare datetime, @isdnno nvarchar(20), @shipbayNo nvarchar(20), @activity nvarchar(2), @cylocation nvarchar(10)
AS
BEGIN
	INSERT INTO expOutbyShip (containerno, vesselID, brinenoVslID, contStatus, contAgent, operator, tonnage, datePrepare, isdnno, shipbayNo, activity, cylocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @contStatus, @contAgent, @operator, @tonnage, @datePrepare, @isdnno, @shipbayNo, @activity, @cylocation)
	INSERT INTO ContActivities (ContainerNo, VesselID, BrinenoVslId, Date, Activity, ContStatus, Tonnage, Operator, ContAgent, CyLocation)
	VALUES (@containerno, @vesselID, @brinenoVslID, @datePrepare, @activity, @contStatus, @tonnage, @operator, @contAgent, @cylocation)
	UPDATE LocationCY SET ContainerNo = '' WHERE ContainerNo = @containerno
	UPDATE ContCurrentCY SET cylocation = '' WHERE containerno = @containerno
END
GO
CREATE PROCEDURE dbo.BRINENO_UpdateExpOutByShip @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @datePrepare datetime, @isdnno nvarchar(20), @shipbayNo nvarchar(20), @cylocation nvarchar(10)
AS
BEGIN
	UPDATE expOutbyShip SET datePrepare = @datePrepare, isdnno = @isdnno, shipbayNo = @shipbayNo, cylocation = @cylocation
	WHERE containerno = @containerno AND vesselID = @vesselID AND brinenoVslID = @brinenoVslID
END
GO
CREATE PROCEDURE dbo.BRINENO_DeleteExpOutByShip @containerno nvarchar(17), @vesselID nvarchar(10), @brinenoVslID nvarchar(10), @cylocation nvarchar(10), @activity nvarchar(2)
AS
BEGIN
	DELETE FROM expOutbyShip WHERE containerno = @containerno AND vesselID = @vesselID AND brinenoVslID = @brinenoVslID
	DELETE FROM ContActivities WHERE ContainerNo = @containerno AND VesselID = @vesselID AND BrinenoVslId = @brinenoVslID AND Activity = @activity
	UPDATE LocationCY SET ContainerNo = @containerno WHERE Location = @cylocation
	UPDATE ContCurrentCY SET cylocation = @cylocation WHERE containerno = @containerno
END
GO
CREATE PROCEDURE dbo.brineno_UpdateStvVessel @noGang1 int, @noGang2 int, @noGang3 int, @noGang4 int, @jentera nvarchar(10), @jenteraDesc nvarchar(35), @jenPetak nvarchar(10), @jenPetakDesc nvarchar(35), @tallyClert nvarchar(10), @tallyClertDesc nvarchar(35), @stevedor nvarchar(10), @stevedorDesc nvarchar(35), @vesselID nvarchar(10), @vesselName nvarchar(50), @voyageCode nvarchar(10)
AS
BEGIN
	IF EXISTS (SELECT VesselID FROM stvVessel WHERE VesselID = @vesselID AND VoyageCode = @voyageCode)
	BEGIN
		UPDATE stvVessel SET VesselName = @vesselName, noGang1 = @noGang1, noGang2 = @noGang2, noGang3 = @noGang3, noGang4 = @noGang4, jentera = @jentera, jenteraDesc = @jenteraDesc, jenPetak = @jenPetak, jenPetakDesc = @jenPetakDesc, tallyClert = @tallyClert, tallyClertDesc = @tallyClertDesc, stevedor = @stevedor, stevedorDesc = @stevedorDesc
		WHERE VesselID = @vesselID AND VoyageCode = @voyageCode
	END
	ELSE
	BEGIN
		INSERT INTO stvVessel (VesselID, VoyageCode, VesselName, noGang1, noGang2, noGang3, noGang4, jentera, jenteraDesc, jenPetak, jenPetakDesc, tallyClert, tallyClertDesc, stevedor, stevedorDesc)
		VALUES (@vesselID, @voyageCode, @vesselName, @noGang1, @noGang2, @noGang3, @noGang4, @jentera, @jenteraDesc, @jenPetak, @jenPetakDesc, @tallyClert, @tallyClertDesc, @stevedor, @stevedorDesc)
	END
END
GO
CREATE PROCEDURE dbo.sp_UpdateFinalTonnageFlag @scn_no nvarchar(14)
AS
BEGIN
	UPDATE Stv_vsl_job_profile SET final_tonnage = 1 WHERE scn_no = @scn_no
END
GO
CREATE PROCEDURE dbo.ttest @scn_no nvarchar(14)
AS
BEGIN
	IF EXISTS (SELECT scn_no FROM Stv_vsl_job_profile WHERE scn_no = @scn_no AND final_tonnage = 1)
	BEGIN
		RETURN 1
	END
	RETURN 0
END
GO
