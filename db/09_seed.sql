INSERT INTO SYRITIA.dbo.RunningNo (voucherNo) VALUES (1)
GO
INSERT INTO SYRITIA.dbo.UserPass (userid, username, level) VALUES ('ADMIN', 'Administrator', 1)
GO
INSERT INTO KPCREFTABLE.dbo.RunningNo (voucherNo) VALUES (1)
GO
