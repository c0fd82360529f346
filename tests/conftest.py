import html
import os
import re
import signal
import sqlite3
import subprocess
import time

import pytest
import requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PORT = "8090"
ADDRESS = "http://127.0.0.1:%s/TransportMod/Fuel_Consumption.aspx" % PORT
PREFIX = "ctl00$MainContent$"


@pytest.fixture(scope="session")
def site(tmp_path_factory):
    database = str(tmp_path_factory.mktemp("db") / "erp.db")
    process = subprocess.Popen(["make", "-s", "run"], cwd=ROOT, env=dict(os.environ, PORT=PORT, DB=database),
                               stdout=subprocess.DEVNULL, start_new_session=True)
    try:
        for _ in range(60):
            try:
                if requests.get(ADDRESS, timeout=120).status_code == 200:
                    break
            except requests.ConnectionError:
                pass
            time.sleep(1)
        yield database
    finally:
        os.killpg(process.pid, signal.SIGTERM)
        process.wait()


@pytest.fixture
def db(site):
    connection = sqlite3.connect(site, isolation_level=None)
    for table in ("institution", "hourwisefeed_master", "Fuel_Consumption_Report"):
        connection.execute("delete from " + table)
    connection.execute("insert into institution values ('13', 'Test College')")
    yield connection
    connection.close()


class Page:
    """The page as a browser holds it: each post sends the form back as it stands, with the changes given."""

    def __init__(self):
        self.session = requests.Session()
        self.html = self.session.get(ADDRESS).text

    def post(self, target="", **changes):
        fields = {}
        for tag in re.findall(r"<input[^>]*>", self.html):
            name, kind = re.search(r'name="([^"]*)"', tag), re.search(r'type="([^"]*)"', tag).group(1)
            if name and (kind in ("hidden", "text") or 'checked="checked"' in tag):
                value = re.search(r'value="([^"]*)"', tag)
                fields[html.unescape(name.group(1))] = html.unescape(value.group(1)) if value else "on"
        for name, value in changes.items():
            fields[PREFIX + name] = value
        fields = {name: value for name, value in fields.items() if value is not None}
        fields["__EVENTTARGET"] = target and PREFIX + target
        self.html = self.session.post(ADDRESS, data=fields).text
        return self

    def text(self, name):
        return html.unescape(re.search(r'value="([^"]*)"[^>]*name="%s"' % re.escape(PREFIX + name), self.html).group(1))

    def vehicles(self):
        return [(value, html.unescape(label)) for value, label in
                re.findall(r'vehiclechecklist_\d+"[^>]*value="([^"]*)" /><label[^>]*>([^<]*)<', self.html)]

    def grid(self, id="ctl00_MainContent_Fp_Fuel"):
        table = re.search(r'id="%s".*?</table>' % id, self.html, re.S).group(0)
        rows = [[html.unescape(cell) for cell in re.findall(r"<td[^>]*>([^<]*)</td>", row)] for row in re.findall(r"<tr.*?</tr>", table, re.S)]
        return [row for row in rows if any(row)]


@pytest.fixture
def page(db):
    return Page()
