# make test: builds the client (with the coredll stand-in), the stand-in server and the tests, then
# runs the tests under mono. make run: builds, starts the stand-in server on 127.0.0.1:1234, then
# the client; the server ends with the client.
SHELL := /bin/bash
.SHELLFLAGS := -o pipefail -c
export DOTNET_CLI_TELEMETRY_OPTOUT := 1
export DOTNET_NOLOGO := 1

PACOTES = $(shell dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
XUNIT = $(PACOTES)xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
CLIENTE = src/bin/Release/net48/Coletor.exe
SERVIDOR = stubs/Servidor/bin/Release/net48/Servidor.exe

.PHONY: build test run

build:
	dotnet build tests/Coletor.Tests.csproj -c Release -v quiet

# The screen tests need a display: where there is none they run under xvfb-run.
test: build
	$(if $(DISPLAY),,xvfb-run -a) mono "$(XUNIT)" tests/bin/Release/net48/Coletor.Tests.dll -noshadow | awk '{ print } \
		/Total: / { gsub(",", ""); t = $$3; e = $$5; f = $$7; s = $$9 } \
		END { print t - e - f - s " passed, " e + f " failed" }'

run: build
	mono $(SERVIDOR) 1234 & servidor=$$!; trap "kill $$servidor" EXIT; sleep 1; mono $(CLIENTE)
