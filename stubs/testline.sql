-- Stand-in for the test-line software's writes to the local database, for a try of the program.
-- The real test-line software fills these tables; this file writes its line configuration: line 1
-- petrol, line 2 diesel, the lines' devices and OBD scanners. The program reads it at start.
-- Load after the schema: mysql ralbetro < stubs/testline.sql (it can be run again).
-- stubs/testline-asm.sql writes an example test.

SET NAMES utf8mb4;

DELETE FROM LINE_INFO WHERE LINEID IN ('1', '2');
DELETE FROM LINE_DEVICE WHERE LINEID IN ('1', '2');
DELETE FROM OBD_DEVICE WHERE JCZBH = '3201000001' AND LINEID IN ('1', '2');

-- A line is diesel when JZJS_LIGHT, JZJS_HEAVY or ZYJS is Y.
INSERT INTO LINE_INFO (LINEID, JZJS_LIGHT, JZJS_HEAVY, ZYJS) VALUES
  ('1', 'N', 'N', 'N'),
  ('2', 'Y', 'Y', 'Y');

-- Smoke meter: number_its validity|light-path filter validity, and its model (none on the petrol line).
INSERT INTO LINE_DEVICE (LINEID, YDJBH, YDJXH) VALUES
  ('1', '', ''),
  ('2', 'YDJ02_2027-06-30|2027-06-30', 'BTG-01');

INSERT INTO OBD_DEVICE (JCZBH, LINEID, OBDZZC, OBDXH) VALUES
  ('3201000001', '1', '示例诊断设备有限公司', 'OBD-01'),
  ('3201000001', '2', '示例诊断设备有限公司', 'OBD-01');
