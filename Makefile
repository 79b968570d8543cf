# make: the program and the native stand-ins; make test: the tests under Xvfb; make run: the program
EXE = bin/Release/net48/Security.exe

all: stubs/libefisc.so stubs/libbioupic.so
	dotnet build -c Release Security.csproj

stubs/lib%.so: stubs/%.c
	gcc -Wall -shared -fPIC -O2 -o $@ $< -lm

test: stubs/libefisc.so stubs/libbioupic.so
	LD_LIBRARY_PATH=$(CURDIR)/stubs xvfb-run -a dotnet test -c Release tests/Security.Tests.csproj

run: all
	mono $(EXE)

.PHONY: all test run
