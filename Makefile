# Builds the native library's stand-in (stubs/) and the C# projects; runs the tests and the example.
STUB = stubs/REMOTECONTROL64.DLL
export LD_LIBRARY_PATH := $(CURDIR)/stubs

.PHONY: all test example rctest

all: $(STUB)
	dotnet build tests

$(STUB): stubs/remotecontrol.c
	gcc -shared -fPIC -O2 -Wall -o $@ $< -lm

test: $(STUB)
	xvfb-run -a dotnet test tests

example: $(STUB)
	dotnet build RC/example
	mono RC/example/bin/Debug/net48/Example.exe stubs/REMOTECONTROL.CSV

rctest: $(STUB)
	dotnet build rctest
	cd stubs && mono ../rctest/bin/Debug/net48/rctest.exe
