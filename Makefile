# Builds the stand-ins in stubs/ (see README.md); `make run` starts the site, `make test` runs the tests.
WEB = -r:System.Web.dll -r:System.Web.Extensions.dll -r:System.Drawing.dll

all: src/bin/AjaxControlToolkit.dll src/bin/FarPoint.Web.Spread.dll stubs/bin/SqlServer.exe

src/bin/AjaxControlToolkit.dll: stubs/AjaxControlToolkit/*.cs
	mkdir -p src/bin
	mcs -target:library -out:$@ $(WEB) $^

src/bin/FarPoint.Web.Spread.dll: stubs/FarPoint.Web.Spread/*.cs
	mkdir -p src/bin
	mcs -target:library -out:$@ $(WEB) $^

stubs/bin/SqlServer.exe: stubs/SqlServer/*.cs
	mkdir -p stubs/bin
	mcs -out:$@ -r:Mono.Data.Sqlite.dll -r:System.Data.dll $^

run: all
	./run

test: all
	python3 -m pytest -q tests

.PHONY: all run test
