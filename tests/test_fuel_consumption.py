import datetime
import os
import re

from conftest import ROOT, Page

SUMMARY = "insert into Fuel_Consumption_Report (date, vehicle_fk, vehicle_name, milage, type, flag, IsEnabled, college_code) values (?, ?, ?, ?, ?, 1, 1, '13')"
ITEM = "insert into Fuel_Consumption_Report (date, vehicle_fk, type, college_code, hourwisefeed_pk, itemheader_name, value) values (?, ?, ?, '13', ?, ?, ?)"
HEADER = "insert into hourwisefeed_master values (?, ?, ?, '', ?, ?, '13', 0, 1, 1)"


def fuel_records(db):
    for pk, name, lab in [(1, "Opening KM", 1), (2, "Diesel Filled in Litres", 1), (3, "Closing KM", 1),
                          (11, "Opening KM", 2), (12, "Diesel Filled in Litres", 2), (21, "Oil Changed", 3)]:
        db.execute(HEADER, (pk, "H%d" % pk, name, pk, lab))
    db.executemany(SUMMARY, [("2026/12/01", "V1", "TN 01 A 1111", 120, 1000000000000321),
                             ("2026/12/01", "V1", "TN 01 A 1111", 12, 1000000000000322),
                             ("2026/12/02", "V1", "TN 01 A 1111", 14.5, 1000000000000322),
                             ("2026/12/15", "V2", "TN 02 B 2222", 9, 1000000000000322)])
    db.executemany(ITEM, [("2026/12/01", "V1", 1000000000000321, 1, "Opening KM", "900"),
                          ("2026/12/01", "V1", 1000000000000322, 11, "Opening KM", "1000"),
                          ("2026/12/01", "V1", 1000000000000322, 12, "Diesel, Petrol", "40"),
                          ("2026/12/02", "V1", 1000000000000322, 11, "Opening KM", "1100"),
                          ("2026/12/15", "V2", 1000000000000322, 12, "Diesel/Petrol", "35")])


def report(page):
    page.post("txttodate", txtfromdate="01/12/2026", txttodate="20/12/2026")
    return page.post("vehiclecheck", vehiclecheck="on").post(btnMainGo="Go")


def test_page_opens_with_the_institution_and_today(db, page):
    today = datetime.date.today().strftime("%d/%m/%Y")
    assert "Test College - Fuel Consumption Report</span>" in page.html
    assert page.text("txtfromdate") == page.text("txttodate") == today
    assert page.text("txt_vech") == "-- Select--"
    assert page.grid() == []
    db.execute("delete from institution")
    assert '">Fuel Consumption Report</span>' in Page().html


def test_dates_list_each_vehicle_once(db, page):
    fuel_records(db)
    page.post("txttodate", txtfromdate="01/12/2026", txttodate="20/12/2026")
    assert page.vehicles() == [("V1", "TN 01 A 1111"), ("V2", "TN 02 B 2222")]
    page.post("txtfromdate", txtfromdate="13/12/2026")
    assert page.vehicles() == [("V2", "TN 02 B 2222")]


def test_a_range_without_records_lists_none(db, page):
    fuel_records(db)
    page.post("txtfromdate", txtfromdate="01/11/2026", txttodate="30/11/2026")
    assert page.vehicles() == [("0", "--Select--")]
    assert 'name="ctl00$MainContent$vehiclechecklist$0" disabled="disabled"' in page.html


def test_ticking_vehicles_counts_them(db, page):
    fuel_records(db)
    page.post("txttodate", txtfromdate="01/12/2026", txttodate="20/12/2026")
    assert page.post("vehiclecheck", vehiclecheck="on").text("txt_vech") == "Vehicle - (2)"
    assert page.post("vehiclechecklist$0", **{"vehiclechecklist$0": None}).text("txt_vech") == "Vehicle (1)"
    assert 'name="ctl00$MainContent$vehiclecheck" checked' not in page.html
    page.post("vehiclechecklist$0", **{"vehiclechecklist$0": "V1"})
    assert page.text("txt_vech") == "Vehicle (2)"
    assert 'id="ctl00_MainContent_vehiclecheck" type="checkbox" name="ctl00$MainContent$vehiclecheck" checked="checked"' in page.html


def test_a_failing_lookup_is_logged(db, page):
    log = os.path.join(ROOT, "src", "App_Data", "exceptions.log")
    before = os.path.getsize(log) if os.path.exists(log) else 0
    db.execute("alter table Fuel_Consumption_Report rename to Fuel_Consumption_Away")
    try:
        page.post("txttodate", txtfromdate="01/12/2026", txttodate="20/12/2026")
    finally:
        db.execute("alter table Fuel_Consumption_Away rename to Fuel_Consumption_Report")
    with open(log) as f:
        f.seek(before)
        logged = f.read()
    assert "no such table: Fuel_Consumption_Report" in logged
    assert "BETWEEN '2026/12/01'  AND  '2026/12/20'" in logged


def test_go_draws_a_row_per_vehicle_and_date(db, page):
    fuel_records(db)
    rows = report(page).grid()
    assert [row[:8] for row in rows] == [["01/12/2026", "V1", "TN 01 A 1111", "12", "900", "", "", "120"],
                                         ["01/12/2026", "V1", "TN 01 A 1111", "12", "1000", "40", "", "12"],
                                         ["02/12/2026", "V1", "TN 01 A 1111", "12", "1100", "", "", "14.5"],
                                         ["15/12/2026", "V2", "TN 02 B 2222", "12", "", "35", "", "9"]]
    assert page.post("vehiclechecklist$0", **{"vehiclechecklist$0": None}).grid() == rows
    assert [row[:7] for row in page.post(btnMainGo="Go").grid()] == [["15/12/2026", "V2", "TN 02 B 2222", "12", "", "35", "9"]]


def test_go_with_no_vehicle_ticked_draws_nothing(db, page):
    fuel_records(db)
    page.post("txttodate", txtfromdate="01/12/2026", txttodate="20/12/2026")
    assert page.post(btnMainGo="Go").grid() == []


def test_a_wrong_date_says_so(db, page):
    error = r'id="ctl00_MainContent_errmsg"[^>]*>[^<]+<'
    assert re.search(error, Page().post("txttodate", txttodate="31/11/2026").html)
    assert re.search(error, page.post("txtfromdate", txtfromdate="31/11/2026").html)
    assert re.search(error, page.post(btnMainGo="Go").html)


def test_print_shows_the_report_under_its_title(db, page):
    fuel_records(db)
    rows = report(page).grid()
    page.post(btnprintmaster="Print")
    assert "Fuel Consumption Report</span>" in page.html.split('id="printarea"')[1]
    assert page.grid("ctl00_MainContent_Printcontrol_tblprint") == rows
    assert "window.print();" in page.html
